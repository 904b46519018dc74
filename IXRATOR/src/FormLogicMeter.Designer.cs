using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraBars.Ribbon;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using RENRITIA.DrawLib.GraphControls;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormLogicMeter : FormStatusCtrlDlg, Node.IEmbedForm, IMode
    {
        private DataLogicMeter logic;
        private int N;
        private ControlBulb[] checks;
        private System.Windows.Forms.Label[] labelMeters;
        private DevExpress.XtraEditors.TextEdit[] textMeterLabels;
        private DevExpress.XtraEditors.GroupControl[] groups;

        Node.CControlStateManager m_ControlStateManager = new Node.CControlStateManager();

        BackstageViewItemSeparator backstageViewItemSeparator1;
        private IContainer components = null;

        public FormLogicMeter(CModule module) : base(module)
        {
            N = module.ModuleProto.nTop;
            logic = (DataLogicMeter)Module.CoreData;
            StatusAttrType = EnumAttrType.LogicMeter_Status;
            InitializeComponent();
            AutoScroll = false;
            InitUI();
            UpdateUIForMode();
            OpenStatus(StatusAttrType);
        }

        private void InitUI()
        {
            checks = new ControlBulb[N];
            textMeterLabels = new DevExpress.XtraEditors.TextEdit[N];
            labelMeters = new System.Windows.Forms.Label[N];
            groups = new DevExpress.XtraEditors.GroupControl[N];

            for (int i = 0; i < N; i++)
            {
                checks[i] = new ControlBulb();
                labelMeters[i] = new System.Windows.Forms.Label();
                textMeterLabels[i] = new ControlTextEdit();
                groups[i] = new DevExpress.XtraEditors.GroupControl();
            }

            SuspendLayout();

            int columns = N > 3 ? 2 : 1;
            int rows = (int)Math.Ceiling((double)N / columns);

            for (int i = 0; i < N; i++)
            {
                int column = i < rows ? 0 : 1;
                int row = i % rows;

                labelMeters[i].AutoSize = true;
                labelMeters[i].Text = "Meter Label";
                labelMeters[i].Location = new Point(36, 28);

                textMeterLabels[i].Location = new Point(110, 25);
                textMeterLabels[i].Size = new Size(90, 22);
                textMeterLabels[i].TabIndex = 2 * i + 1;
                textMeterLabels[i].Text = logic.Meter_Label[i];
                textMeterLabels[i].TextChanged += new EventHandler(textMeterLabel_TextChanged);

                checks[i].Location = new Point(10, 25);
                checks[i].Size = new Size(21, 21);
                CFormUtil.gInitControlBolb(this, checks[i], "Bolb" + i.ToString(), logic.Status[i]);

                groups[i].Controls.Add(labelMeters[i]);
                groups[i].Controls.Add(textMeterLabels[i]);
                groups[i].Controls.Add(checks[i]);
                groups[i].Location = new Point(7 + 221 * column, 7 + 60 * row);
                groups[i].Size = new Size(210, 55);
                groups[i].TabStop = false;
                groups[i].Text = "Channel " + (i + 1).ToString();

                Controls.Add(groups[i]);
            }

            ClientSize = new Size(4 + columns * 221, 12 + rows * 60);
            m_ControlStateManager.MinRect = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
            Text = "Logic Meter " + N.ToString() + " Channels";
            ResumeLayout(false);
            m_ControlStateManager.OldFormSize = Size;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            ModulePropertyDescriptor descriptor = (ModulePropertyDescriptor)sender;
            int channel = logic.ChannelIndex;
            if (descriptor.Name == "Meter Label")
            {
                textMeterLabels[channel].Text = (string)descriptor.Value;
            }
            FireByCode = false;
        }

        private void ChangeChannel(int i)
        {
            logic.ChannelIndex = i;
            Module.SetPropertyValue("Channel", logic.Channel[i]);
            Module.SetPropertyValue("Meter Label", logic.Meter_Label[i]);
            Module.SetPropertyValueImmediately("Channel Identifier", logic.Channel_Identifier[i]);
        }

        private void textMeterLabel_TextChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;
            int index = Array.IndexOf<DevExpress.XtraEditors.TextEdit>(textMeterLabels, (DevExpress.XtraEditors.TextEdit)sender);
            if (index < 0)
                return;
            string text = textMeterLabels[index].Text;
            logic.Meter_Label[index] = text;
            if (index != logic.ChannelIndex)
                ChangeChannel(index);
            else
                Module.SetPropertyValueImmediately("Meter Label", text);
        }

        public void UpdateStatus()
        {
            if (checks[0].InvokeRequired)
            {
                if (StopStatusUpdate)
                    return;
                try
                {
                    IsInvoking = true;
                    Invoke(new MethodInvoker(UpdateStatus), null);
                    IsInvoking = false;
                }
                catch (Exception ex)
                {
                    Log.Error(ex.ToString());
                }
            }
            else
            {
                lock (this)
                {
                    try
                    {
                        if (StopStatusUpdate)
                            return;
                        SuspendLayout();
                        for (int i = 0; i < N; i++)
                            checks[i].SetChecked(logic.Status[i]);
                        ResumeLayout(false);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex.ToString());
                    }
                }
            }
        }

        public void MinimizeForm()
        {
            m_ControlStateManager.AddFormChildren(this);
            m_ControlStateManager.HiddenAllControls();
            Size size = m_ControlStateManager.MinRect.Size;
            for (int i = 0; i < N; i++)
            {
                groups[i].Controls.Remove(checks[i]);
                Controls.Add(checks[i]);
                groups[i].Controls.Remove(textMeterLabels[i]);
                Controls.Add(textMeterLabels[i]);

                checks[i].Width = 45;
                int step = checks[i].Width + 1;
                m_ControlStateManager.MoveControlTo(new Point(2 + step * i, 2), checks[i]);

                textMeterLabels[i].BorderStyle = BorderStyles.NoBorder;
                m_ControlStateManager.MoveChanControlTo(textMeterLabels[i], new Point(checks[i].Left, checks[i].Bottom + 1), checks[i].Width + 2, 0);
                if (i == N - 1)
                {
                    textMeterLabels[i].Width = checks[i].Width;
                }

                size.Width = textMeterLabels[i].Right + 1;
                size.Height = textMeterLabels[i].Bottom + 1;
            }
            Size = new Size(size.Width, size.Height);
        }

        public void NormalizeForm()
        {
            for (int i = 0; i < N; i++)
            {
                Controls.Remove(checks[i]);
                groups[i].Controls.Add(checks[i]);
                Controls.Remove(textMeterLabels[i]);
                groups[i].Controls.Add(textMeterLabels[i]);
                textMeterLabels[i].BorderStyle = BorderStyles.Default;
            }
            Size = m_ControlStateManager.OldFormSize;
            m_ControlStateManager.Restore();
            UpdateUIForMode();
        }

        public override void UpdateUIForModeImpl()
        {
            foreach (DevExpress.XtraEditors.TextEdit text in textMeterLabels)
                text.ReadOnly = Module.View.RunMode;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            backstageViewItemSeparator1 = new BackstageViewItemSeparator();
            SuspendLayout();
            backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new Size(219, 48);
            MinimizeBox = true;
            Name = "FormLogicMeter";
            ShowInTaskbar = false;
            ResumeLayout(false);
        }
    }
}

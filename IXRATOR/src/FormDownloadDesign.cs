using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using RENRITIA.Utils;


#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Dialog that lists ready or connected devices, checks the chosen one against the active
    /// design and sends it the compiled design and its preset packets.
    /// </summary>
    public class FormDownloadDesign : DevExpress.XtraEditors.XtraForm
    {
        public FormDownloadDesign()
        {
            InitializeComponent();
            // Fill the list once now, then follow changes. The handler is detached on closing so
            // the shared device list does not keep this form alive.
            RefreshDeviceList(FormMain.Instance.ListDevice);
            FormMain.Instance.ListDevice.DevicesChanged += OnDevicesChanged;
        }

        private void FormDownloadDesign_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormMain.Instance.ListDevice.DevicesChanged -= OnDevicesChanged;
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (comboDevices.Properties.Items.Count == 0 && comboDevices.SelectedIndex < 0) 
                return;

            // Captions are built as "Name (ID)", so the ID is the text after the first "(" with
            // the closing ")" dropped.
            string sCaption = comboDevices.Properties.Items[comboDevices.SelectedIndex] as string;

            string deviceID = sCaption.Substring(sCaption.IndexOf("(") + 1);
            deviceID = deviceID.Substring(0, deviceID.Length - 1);

            Download(deviceID);
        }

        private void Download(string deviceID)
        {
            if (deviceID == null)
                return;

            CClient client = NetService.ClientManager.GetOnlineOrReadyOrConnectedClientByID(deviceID);
            if (client != null)
                ActionManager.TryAction(client, DownloadCore);
        }

        /// <summary>
        /// The action may be run off the UI thread. It is marshalled back because the checks show
        /// message boxes and the download opens a modal form.
        /// </summary>
        private void DownloadCore(CClient client)
        {
            if (InvokeRequired)
                Invoke(new CDelegate.delegateV1Client(DownloadCore), client);
            else
            {
                if (CheckDownload(client))
                    DoDownload(client);
            }
        }

        /// <summary>
        /// The checks run in this order and stop at the first failure. The expansion card is
        /// checked before the UltraNet/Dante match, and the compatibility and privilege checks are
        /// last. Returns false with no message when there is no active design.
        /// </summary>
        private bool CheckDownload(CClient client)
        {
            ControlDesign ctrlDesign = FormMain.Instance.ActiveDesign;
            if (ctrlDesign == null)
                return false;

            if (client.InvalidCard)
            {
                CMsgBox.MsgBox("Device has invalid expansion card.");
                return false;
            }

            if (ctrlDesign.DesignView.IsUltraNet && client.IsDante)
            {
                CMsgBox.MsgBox("This design is for UltraNet, but device is Dante card.");
                return false;
            }

            if (ctrlDesign.DesignView.IsDante && client.IsUltraNet)
            {
                CMsgBox.MsgBox("This design is for Dante, but device is UltraNet card.");
                return false;
            }

            if (!CCompatible.CheckCompatibleWhenDownload(client))
                return false;

            if (!FormMain.Instance.CheckPrivilege(client, EnumPrivilege.Designer))
                return false;

            return true;
        }

        private void DoDownload(CClient client)
        {
            ControlDesign ctrlDesign = FormMain.Instance.ActiveDesign;
            if (ctrlDesign == null)
                return;

            // Both the device's view and the local design are put in edit mode before the transfer
            // starts.
            if (client.DesignView != null)
                client.DesignView.ToEditMode();

            if (ctrlDesign.DesignView.RunMode)
                ctrlDesign.DesignView.ToEditMode();

            FormDownloadProgress formDownload = new FormDownloadProgress();
            formDownload.Client = client;
            formDownload.DesignData = ctrlDesign.DesignView.CompileResult.DesignData;
            formDownload.ListPresetGroup = CreatePresetGroup(ctrlDesign.DesignView.CompileResult.ListPresetData);
            formDownload.ShowDialog();
            // Read the result before Dispose. Only a completed download clears the changed flag
            // and closes this dialog.
            bool download = formDownload.Downloaded;
            formDownload.Dispose();

            if (download)
            {
                ctrlDesign.DesignView.IsDocumentChanged = false;
                CMsgBox.MsgBox("Download succeed.");
                Close();
            }
        }

        private void OnDevicesChanged(CListDevice listDevice)
        {
            RefreshDeviceList(listDevice);
        }

        private void RefreshDeviceList(CListDevice listDevice)
        {
            string[] newDevices = GetReadyOrConnectedDeviceCaptions(listDevice);
            RefreshDeviceListCore(newDevices);
        }

        private string[] GetReadyOrConnectedDeviceCaptions(CListDevice listDevice)
        {
            List<string> listDeviceCaption = new List<string>();
            foreach (CDeviceRec deviceRec in listDevice)
            {
                if (deviceRec.IsReadyOrConnected)
                {
                    listDeviceCaption.Add(deviceRec.DeviceName + " (" + deviceRec.DeviceID + ")");
                }
            }

            return listDeviceCaption.ToArray();
        }

        private void RefreshDeviceListCore(string[] newDevices)
        {
            // An empty string means no earlier selection, so the first entry gets selected below.
            string sCurrentDevice = "";
            if (comboDevices.Properties.Items.Count > 0)
            {
                if (comboDevices.SelectedIndex >= 0)        //在ComboBox中手工选择
                    sCurrentDevice = comboDevices.Text;
            }

            //remove
            DevExpress.XtraEditors.Controls.ComboBoxItemCollection allItems = comboDevices.Properties.Items;
            // Walk backwards so RemoveAt does not shift items that are still to be checked.
            for (int i = allItems.Count - 1; i >= 0; i--)
            {
                if (Array.IndexOf(newDevices, allItems[i].ToString()) < 0)
                    allItems.RemoveAt(i);
            }

            //add
            foreach (string sItem in newDevices)
            {
                if (!comboDevices.Properties.Items.Contains(sItem))
                    comboDevices.Properties.Items.Add(sItem); 
            }

            //update select
            if (comboDevices.Properties.Items.Contains(sCurrentDevice))
            {
                if (!(comboDevices.SelectedItem == sCurrentDevice))
                    comboDevices.SelectedItem = sCurrentDevice;
            }
            else
            {
                if (comboDevices.Properties.Items.Count > 0)
                {
                    if (comboDevices.SelectedIndex != 0)
                        comboDevices.SelectedIndex = 0;
                }
                else
                    comboDevices.SelectedIndex = -1;
            }

            // Download is enabled only while a device is selected.
            btnDownload.Enabled = comboDevices.SelectedIndex >= 0;
        }

        /// <summary>
        /// Header-only packet meaning no presets: group number, group count and preset count are
        /// all zero. The CRC covers bytes 4..9.
        /// </summary>
        byte[] ZeroGroup()
        {
            byte[] data = new byte[10];
            uint crc = CRC.CRC32Mcu(data, 4, 6);
            byte[] crcData = BitConverter.GetBytes(crc);
            Array.Copy(crcData, 0, data, 0, 4);

            return data;
        }

        /// <summary>
        /// Packs presets into packets of at most 500000 bytes, each with a 10-byte header (layout
        /// in the block below). A preset is never split across packets. Example: presets of 300000
        /// and 250000 bytes give two packets, of 300010 and 250010 bytes, numbered 1 and 2, each
        /// counting 1 preset, with a total of 2.
        /// </summary>
        List<byte[]> CreatePresetGroup(List<byte[]> listPresetData)
        {
            List<byte[]> listGroup = new List<byte[]>();
            
            if (listPresetData.Count == 0)
            {
                listGroup.Add(ZeroGroup());
                return listGroup;
            }

            int maxGroupLen = 500000;
            short groupNo = 1;
            byte[] group = new byte[maxGroupLen];
            int len = 10;
            int presetNum = 0;

            byte[] data = BitConverter.GetBytes(groupNo);
            Array.Copy(data, 0, group, 4, 2);

            foreach (byte[] presetData in listPresetData)
            {
                // A single preset that cannot fit with its header aborts the whole list. Only one
                // zero packet is returned, as if there were no presets.
                if (presetData.Length + 10 > maxGroupLen)
                {
                    CMsgBox.MsgBoxErr("Preset too large!");
                    listGroup.Add(ZeroGroup());
                    return listGroup;
                }

                // This comparison uses the full buffer length, so a packet closes only when the
                // next preset would pass 500000 bytes.
                if (len + presetData.Length > group.Length)
                {
                    //end up current group
                    byte[] pnData = BitConverter.GetBytes(presetNum);
                    // Only the low 2 bytes of the int count are written, in BitConverter's machine
                    // byte order.
                    Array.Copy(pnData, 0, group, 8, 2);

                    // Trim the unused tail so the CRC and the sent length cover only the real
                    // data.
                    Array.Resize(ref group, len);

                    listGroup.Add(group);

                    //new group
                    groupNo++;
                    group = new byte[maxGroupLen];
                    data = BitConverter.GetBytes(groupNo);
                    Array.Copy(data, 0, group, 4, 2);
                    len = 10;
                    presetNum = 0;
                }

                //add preset
                Array.Copy(presetData, 0, group, len, presetData.Length);
                len = len + presetData.Length;
                presetNum++;
            }

            byte[] pnData2 = BitConverter.GetBytes(presetNum);
            Array.Copy(pnData2, 0, group, 8, 2);

            Array.Resize(ref group, len);
            listGroup.Add(group);

            // The total is known only after packing, so it and the CRC are filled into every
            // packet in a second pass. The CRC goes last because it covers bytes 4 to the end,
            // including the total.
            int groupNum = groupNo;
            byte[] gn = BitConverter.GetBytes(groupNum);

            foreach (byte[] eachGroup in listGroup)
            {
                Array.Copy(gn, 0, eachGroup, 6, 2);

                uint crc = CRC.CRC32Mcu(eachGroup, 4, eachGroup.Length - 4);
                byte[] crcData2 = BitConverter.GetBytes(crc);
                Array.Copy(crcData2, 0, eachGroup, 0, 4);
            }

            return listGroup;
        }

        /*
        Byte[0:3] CRC32校验
        Byte[4:5] 分包序号1,2 
        Byte[6:7] 总分包数  
        Byte[8:9] 当前分包预设个数
        */

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDownload = new DevExpress.XtraEditors.SimpleButton();
            this.comboDevices = new ControlComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboDevices.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Devices";
            // 
            // btnDownload
            // 
            this.btnDownload.Enabled = false;
            this.btnDownload.Location = new System.Drawing.Point(104, 60);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(93, 31);
            this.btnDownload.TabIndex = 0;
            this.btnDownload.Text = "Download";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // comboDevices
            // 
            this.comboDevices.Location = new System.Drawing.Point(62, 22);
            this.comboDevices.Name = "comboDevices";
            this.comboDevices.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboDevices.Properties.DropDownRows = 30;
            this.comboDevices.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboDevices.Size = new System.Drawing.Size(239, 20);
            this.comboDevices.TabIndex = 27;
            // 
            // FormDownloadDesign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(312, 113);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.comboDevices);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDownloadDesign";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download Design to Device";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDownloadDesign_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.comboDevices.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btnDownload;
        private ControlComboBoxEdit comboDevices;
    }
}

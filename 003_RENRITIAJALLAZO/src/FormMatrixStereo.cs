using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Node.Comm;
using RENRITIA.JALLAZO.DevGridOp;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Control dialog of the stereo matrix mixer (DataMatrixStereo), laid out like the matrix
    /// dialog: output mutes and levels/identifiers on top, inputs on the left, crosspoints (on/off,
    /// level shown in the cell) in the main grid. Rows and columns are the ones the user sees: a
    /// mono channel is one row/column and a stereo pair is one (InputCount_Mix x OutputCount_Mix);
    /// DataMatrixStereo maps them to its physical channels. The input grid has four columns
    /// (FormMaxtrixStereoDNS): mute, level, pan and identifier; pan is locked on the mono rows
    /// (the first InMonoCount) and the identifier in run mode (CDevGridOpLeft).
    /// </summary>
    public class FormMatrixStereo : FormMixerBase, IDevGridMatrixForm
    {
        /// <summary>Input grid columns.</summary>
        private const int C_ColMute = 0, C_ColLevel = 1, C_ColPan = 2, C_ColIdentifier = 3;
        /// <summary>Pan range of the input grid (whole steps, "Left n" .. "Right n"). No range is
        /// known from the device: this one is a placeholder.</summary>
        private const int C_PanMin = -100, C_PanMax = 100;

        private readonly DataMatrixStereo Matrix;
        /// <summary>Visible rows (inputs) and columns (outputs).</summary>
        protected int N;
        protected int M;
        private CDevGridOpManager m_GridOpManager;
        private CDevGridOpBase m_TopAboveMuteOuts;
        private CDevGridOpBase m_TopLevelOuts;
        private CDevGridOpLeft m_LeftMuteLevelPanIn;
        private CDevGridOpBase m_MainChecks;
        private TableLayoutPanel tlpBackgrand;
        private TableLayoutPanel tlpMain;
        private DevExpress.XtraEditors.HScrollBar hScrollBar1;
        private DevExpress.XtraEditors.VScrollBar vScrollBar1;
        private GridControl gridMuteOuts, gridLevelOuts, gridMuteLevelIn, gridMain;

        public FormMatrixStereo(CModule module)
            : base(module)
        {
            Matrix = (DataMatrixStereo)module.CoreData;
            N = Matrix.InputCount_Mix;
            M = Matrix.OutputCount_Mix;
            InitializeComponent();
            Load += delegate { SetFormBounds(); };
            InitUI();
            UpdateUIForPrivilege();
        }

        /// <summary>Whether the main grid shows the level table (true) or the delay table.</summary>
        protected virtual bool TableIsLevel
        {
            get { return true; }
        }

        private static GridControl NewGrid()
        {
            GridControl grid = new GridControl();
            GridView view = new GridView();
            grid.MainView = view;
            view.GridControl = grid;
            grid.Dock = DockStyle.Fill;
            return grid;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            gridMuteOuts = NewGrid();
            gridLevelOuts = NewGrid();
            gridMuteLevelIn = NewGrid();
            gridMain = NewGrid();
            gridMuteOuts.Dock = DockStyle.Top;
            gridMuteOuts.Height = 23;
            hScrollBar1 = new DevExpress.XtraEditors.HScrollBar { Dock = DockStyle.Fill };
            vScrollBar1 = new DevExpress.XtraEditors.VScrollBar { Dock = DockStyle.Fill };

            Panel panelTop = new Panel { Dock = DockStyle.Fill, Margin = new Padding(1) };
            panelTop.Controls.Add(gridLevelOuts);
            panelTop.Controls.Add(gridMuteOuts);
            Panel panelLeft = new Panel { Dock = DockStyle.Fill, Margin = new Padding(1) };
            panelLeft.Controls.Add(gridMuteLevelIn);
            Panel panelMain = new Panel { Dock = DockStyle.Fill, Margin = new Padding(1), BorderStyle = BorderStyle.FixedSingle };
            panelMain.Controls.Add(gridMain);
            Label labelHead = new Label { Dock = DockStyle.Fill, Text = "Inputs \\ Outputs", TextAlign = ContentAlignment.BottomLeft };

            tlpMain = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 70F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(labelHead, 0, 0);
            tlpMain.Controls.Add(panelTop, 1, 0);
            tlpMain.Controls.Add(panelLeft, 0, 1);
            tlpMain.Controls.Add(panelMain, 1, 1);

            tlpBackgrand = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            tlpBackgrand.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpBackgrand.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 19F));
            tlpBackgrand.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpBackgrand.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpBackgrand.Controls.Add(tlpMain, 0, 0);
            tlpBackgrand.Controls.Add(hScrollBar1, 0, 1);
            tlpBackgrand.Controls.Add(vScrollBar1, 1, 0);

            scrollControl.Controls.Add(tlpBackgrand);
            ClientSize = new Size(680, 420);
            FormBorderStyle = FormBorderStyle.Sizable;
            ShowInTaskbar = false;
            ResumeLayout(false);
        }

        public void InitUI()
        {
            FireByCode = true;
            m_GridOpManager = new CDevGridOpManager(this, hScrollBar1, vScrollBar1);
            m_GridOpManager.SuspendLayout();
            m_GridOpManager.BeginUpdate();
            m_GridOpManager.DefaultRowHeight = CalcDefaultRowHeight();
            m_GridOpManager.DefaultColumnWidth = CalcDefaultColumnWidth();

            m_TopAboveMuteOuts = new CDevGridOpTopAbove(m_GridOpManager, gridMuteOuts, M, 1);
            m_TopLevelOuts = new CDevGridOpTop(m_GridOpManager, gridLevelOuts, M, 2);
            m_LeftMuteLevelPanIn = new CDevGridOpLeft(m_GridOpManager, gridMuteLevelIn, 4, N, DevGridCreateDNSOption.FormMaxtrixStereoDNS);
            m_LeftMuteLevelPanIn.MaxStopEditingRowCount = Matrix.InMonoCount;
            m_LeftMuteLevelPanIn.SetColumnMinMax(C_ColLevel, -100, 12, false);
            m_LeftMuteLevelPanIn.SetColumnMinMax(C_ColPan, C_PanMin, C_PanMax, true);
            m_MainChecks = new CDevGridOpMainWithLabel(m_GridOpManager, gridMain, M, N);
            m_GridOpManager.Add(m_TopAboveMuteOuts);
            m_GridOpManager.Add(m_TopLevelOuts);
            m_GridOpManager.Add(m_LeftMuteLevelPanIn);
            m_GridOpManager.Add(m_MainChecks);

            popSpinTrack.SetMaxMin(12, -100, true);
            UpdateData(true);

            m_GridOpManager.EndUpdate(true);
            m_GridOpManager.ResumeLayout();
            Text = Module.ModuleProto.FullName;
            m_GridOpManager.GridEditValueChanged += new CDevGridOpManager.GridEditValueChangedHandler(m_GridOpManager_GridEditValueChanged);
            m_GridOpManager.GridPopupMenuEvt += new CDevGridOpManager.GridPopupMenuHandler(m_GridOpManager_GridPopupMenuEvt);
            SetPopSpinTrackProperties();
            FireByCode = false;
        }

        public void UpdateData(bool bValueToControl)
        {
            if (!bValueToControl)
                return;
            FireByCode = true;
            m_GridOpManager.BeginUpdate();
            for (int r = 0; r < N; r++)
            {
                m_LeftMuteLevelPanIn.SetRowCellValue(r, C_ColMute, Matrix.GetInput_I(r));
                m_LeftMuteLevelPanIn.SetRowCellValue(r, C_ColLevel, Matrix.GetInput_I_Level_dB(r));
                m_LeftMuteLevelPanIn.SetRowCellValue(r, C_ColPan, Matrix.GetInput_I_Pan(r));
                m_LeftMuteLevelPanIn.SetRowCellValue(r, C_ColIdentifier, Matrix.GetInput_I_Identifier(r));
            }
            for (int c = 0; c < M; c++)
            {
                m_TopAboveMuteOuts.SetRowCellValue(0, c, Matrix.GetOutput_I(c));
                m_TopLevelOuts.SetRowCellValue(0, c, Matrix.GetOutput_I_Level_dB(c));
                m_TopLevelOuts.SetRowCellValue(1, c, Matrix.GetOutput_I_Identifier(c));
            }
            for (int r = 0; r < N; r++)
                for (int c = 0; c < M; c++)
                {
                    m_MainChecks.SetRowCellValue(r, c, TableIsLevel ? Matrix.GetLevel_State(r, c) : Matrix.GetDelay_State(r, c));
                    SetCheckLabelOfMainGrid(r, c, TableIsLevel ? Matrix.GetLevel_dB(r, c) : Matrix.GetDelay(r, c));
                }
            m_GridOpManager.EndUpdate(true);
            FireByCode = false;
        }

        public void SetFormBounds()
        {
            CDevGridMatrixFormFuncs.SetFormBounds(this, tlpBackgrand, tlpMain, CalcDefaultRowHeight() - 5, CalcDefaultColumnWidth());
        }

        public int CalcDefaultColumnWidth()
        {
            return 40;
        }

        public int CalcDefaultRowHeight()
        {
            return 23;
        }

        public void SetPopSpinTrackProperties()
        {
            m_GridOpManager.PopSpinTrack = popSpinTrack;
            popSpinTrack.Width = 60;
            popSpinTrack.SpinEditHeight = CalcDefaultRowHeight();
        }

        public int GetRowsCount() { return N; }
        public int GetColumnsCount() { return M; }
        public CModule GetModule() { return Module; }
        public Form GetForm() { return this; }
        public CDevGridOpManager GetGridOpManager() { return m_GridOpManager; }
        public IMatrixModuleData GetMatrixModuleData() { return Matrix; }

        /// <summary>Turns a crosspoint on or off (a stereo pair's whole block in design mode) and
        /// shows it in the property grid's rows.</summary>
        public void SetCheckOfMainGrid(int r, int c, bool bChecked, bool bStopRefreshPropertyGrid)
        {
            if (TableIsLevel)
                Matrix.SetLevel_State(r, c, bChecked);
            else
                Matrix.SetDelay_State(r, c, bChecked);
            string state = bChecked ? "ON" : "OFF";
            if (TableIsLevel)
            {
                Module.SetPropertyValue("Channel " + (r + 1) + " Level State", state);
                Module.SetPropertyValue("Bus " + (c + 1) + " Level State", state);
            }
            if (!bStopRefreshPropertyGrid && Module.propertyGrid != null)
                Module.propertyGrid.Refresh();
            if (!bStopRefreshPropertyGrid)
                Module.RaiseModulePropertyChanged();
        }

        /// <summary>The crosspoint's level (or delay), shown in its cell.</summary>
        public void SetCheckLabelOfMainGrid(int r, int c, decimal dValue)
        {
            CDevGridOpMainWithLabel main = m_MainChecks as CDevGridOpMainWithLabel;
            if (main != null)
                main.SetRowCellLabel(r, c, dValue);
        }

        protected override void OnExecPopupMenuFunc(DevGridMouseAction eMouseAction, CGridPopupMenuArgs e)
        {
            e.tableIsLevel = TableIsLevel;
            CDevGridMatrixFormFuncs.ExecPopupMenuFunc(this, eMouseAction, e);
            UpdateData(true);
        }

        private void m_GridOpManager_GridPopupMenuEvt(object sender, CGridPopupMenuArgs e)
        {
            ShowPopupMenu(e.MouseLocationOnScreen, e);
        }

        /// <summary>
        /// Input edits are handled here (the shared handler knows the three-column input grid, not
        /// the pan column); outputs and crosspoints go to the shared handler.
        /// </summary>
        private void m_GridOpManager_GridEditValueChanged(object sender, CGridEditValueChangedArgs e)
        {
            if (FireByCode)
                return;
            if (e.GridOp != m_LeftMuteLevelPanIn)
            {
                CDevGridMatrixFormFuncs.OnGridOpManager_GridEditValueChanged(this, sender, e);
                return;
            }
            int ch = e.RowIndex;
            if (ch < 0)
                return;
            string name = "Input " + (ch + 1).ToString();
            switch (e.ColumnIndex)
            {
                case C_ColMute:
                    Matrix.SetInput_I(ch, (bool)e.EditValue);
                    Module.SetPropertyValueImmediately(name, Matrix.GetInput_I(ch) ? "Muted" : "Unmuted");
                    break;
                case C_ColLevel:
                    {
                        decimal value = (decimal)UtilStrings.TxtToNum(e.EditValue);
                        Matrix.SetInput_I_Level_dB(ch, value);
                        Module.SetPropertyValueImmediately(name + " Level(dB)", value);
                    }
                    break;
                case C_ColPan:
                    Matrix.SetInput_I_Pan(ch, (decimal)UtilStrings.TxtToNum(e.EditValue));
                    Module.OnDocumentChanged();
                    break;
                case C_ColIdentifier:
                    {
                        string value = (string)e.EditValue;
                        Matrix.SetInput_I_Identifier(ch, value);
                        Module.SetPropertyValueImmediately(name + " Identifier", value);
                    }
                    break;
            }
        }

        public override void UpdateUIFromCoreData()
        {
            UpdateData(true);
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            UpdateData(true);
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            if (m_GridOpManager != null)
                m_GridOpManager.UpdateUIForPrivilegeImpl(readOnly);
        }
    }

    /// <summary>
    /// The stereo matrix mixer with delay: the stereo matrix dialog (as 002's FormMatrixDelay is
    /// the matrix dialog); the delays are in the module's properties.
    /// </summary>
    public class FormMatrixDelayStereo : FormMatrixStereo
    {
        public FormMatrixDelayStereo(CModule module)
            : base(module)
        {
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
#if JALLAZO
using RENRITIA.JALLAZO.DevGridOp;
#else
using IXRATOR.DevGridOp;
#endif

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Control dialog of the matrix mixer, built like FormRouter and FormAutoMixer on the grid
    /// operations of DevGridOp: output mutes and levels/identifiers on top, input mutes, levels and
    /// identifiers on the left, and the crosspoints (on/off, level shown in the cell) in the main
    /// grid. Edits go through CDevGridMatrixFormFuncs to the module's IMatrixModuleData.
    /// </summary>
    public class FormMatrix : FormMixerBase, IDevGridMatrixForm
    {
        protected readonly IMatrixModuleData Matrix;
        protected int N;
        protected int M;
        private CDevGridOpManager m_GridOpManager;
        private CDevGridOpBase m_TopAboveMuteOuts;
        private CDevGridOpBase m_TopLevelOuts;
        private CDevGridOpBase m_LeftMuteLevelIn;
        private CDevGridOpBase m_MainChecks;
        /// <summary>Buttons a derived dialog adds above the grids.</summary>
        protected FlowLayoutPanel panelButtons;
        private TableLayoutPanel tlpBackgrand;
        private TableLayoutPanel tlpMain;
        private DevExpress.XtraEditors.HScrollBar hScrollBar1;
        private DevExpress.XtraEditors.VScrollBar vScrollBar1;

        public FormMatrix(CModule module)
            : this(module, module.ModuleProto.nIn, module.ModuleProto.nOut)
        {
        }

        /// <summary>A matrix dialog of n inputs (rows) and m outputs (columns).</summary>
        protected FormMatrix(CModule module, int n, int m)
            : base(module)
        {
            Matrix = (IMatrixModuleData)module.CoreData;
            N = n;
            M = m;
            InitializeComponent();
            Load += delegate { SetFormBounds(); };
            InitUI();
            UpdateUIForPrivilege();
        }

        /// <summary>The main grid shows the crosspoint levels (true) or, for the delay matrix, the delays.</summary>
        protected bool TableIsLevel = true;

        /// <summary>Whether the crosspoints carry a level (shown in the cell, set from the menu).</summary>
        protected virtual bool HasCrosspointLevels
        {
            get { return true; }
        }

        /// <summary>The window's title, e.g. "Matrix Mixer 4x4".</summary>
        protected virtual string Title
        {
            get { return Module.ModuleProto.FullName; }
        }

        /// <summary>Width of the input grid's column of the layout.</summary>
        protected virtual float InputsWidth
        {
            get { return 150F; }
        }

        /// <summary>The input grid: mute, level and identifier columns.</summary>
        protected virtual CDevGridOpBase NewInputGrid(CDevGridOpManager manager, GridControl grid)
        {
            return new CDevGridOpLeft(manager, grid, 3, N, 0);
        }

        /// <summary>Shows input r in the input grid.</summary>
        protected virtual void ShowInput(int r)
        {
            m_LeftMuteLevelIn.SetRowCellValue(r, 0, Matrix.GetInput_I(r));
            m_LeftMuteLevelIn.SetRowCellValue(r, 1, Matrix.GetInput_I_Level_dB(r));
            m_LeftMuteLevelIn.SetRowCellValue(r, 2, Matrix.GetInput_I_Identifier(r));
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

        private GridControl gridMuteOuts, gridLevelOuts, gridMuteLevelIn, gridMain;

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
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, InputsWidth));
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

            panelButtons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 0, AutoSize = true };
            scrollControl.Controls.Add(tlpBackgrand);
            scrollControl.Controls.Add(panelButtons);
            ClientSize = new Size(640, 420);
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
            m_LeftMuteLevelIn = NewInputGrid(m_GridOpManager, gridMuteLevelIn);
            m_MainChecks = HasCrosspointLevels
                ? (CDevGridOpBase)new CDevGridOpMainWithLabel(m_GridOpManager, gridMain, M, N)
                : new CDevGridOpMain(m_GridOpManager, gridMain, M, N);
            m_GridOpManager.Add(m_TopAboveMuteOuts);
            m_GridOpManager.Add(m_TopLevelOuts);
            m_GridOpManager.Add(m_LeftMuteLevelIn);
            m_GridOpManager.Add(m_MainChecks);

            popSpinTrack.SetMaxMin(12, -100, true);
            UpdateData(true);

            m_GridOpManager.EndUpdate(true);
            m_GridOpManager.ResumeLayout();
            Text = Title;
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
                ShowInput(r);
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
                    if (HasCrosspointLevels)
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

        /// <summary>Turns a crosspoint on or off and shows it in the property grid's rows.</summary>
        public void SetCheckOfMainGrid(int r, int c, bool bChecked, bool bStopRefreshPropertyGrid)
        {
            if (!TableIsLevel)
            {
                Matrix.SetDelay_State(r, c, bChecked);
                Module.OnDocumentChanged();
                return;
            }
            Matrix.SetLevel_State(r, c, bChecked);
            string state = bChecked ? "ON" : "OFF";
            Module.SetPropertyValue("Channel " + (r + 1) + " Level State", state);
            Module.SetPropertyValue("Bus " + (c + 1) + " Level State", state);
            if (!bStopRefreshPropertyGrid && Module.propertyGrid != null)
                Module.propertyGrid.Refresh();
            if (!bStopRefreshPropertyGrid)
                Module.RaiseModulePropertyChanged();
        }

        /// <summary>The crosspoint's level, shown in its cell.</summary>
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

        protected virtual void m_GridOpManager_GridEditValueChanged(object sender, CGridEditValueChangedArgs e)
        {
            if (FireByCode)
                return;
            CDevGridMatrixFormFuncs.OnGridOpManager_GridEditValueChanged(this, sender, e);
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

    /// <summary>The standard mixer's dialog: the matrix without crosspoint levels.</summary>
    public class FormStandard : FormMatrix
    {
        public FormStandard(CModule module)
            : base(module)
        {
        }

        protected override bool HasCrosspointLevels
        {
            get { return false; }
        }
    }

    /// <summary>
    /// The matrix mixer with delay: the matrix dialog whose main grid switches between the
    /// crosspoint levels and the crosspoint delays (on/off and value, set from the crosspoint menu).
    /// </summary>
    public class FormMatrixDelay : FormMatrix
    {
        public FormMatrixDelay(CModule module)
            : base(module)
        {
            SimpleButton btnTable = new SimpleButton { Text = "Show Delays", Width = 100 };
            btnTable.Click += delegate
            {
                TableIsLevel = !TableIsLevel;
                btnTable.Text = TableIsLevel ? "Show Delays" : "Show Levels";
                UpdateData(true);
            };
            panelButtons.Controls.Add(btnTable);
        }
    }
}

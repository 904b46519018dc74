using System;
using System.Drawing;
using System.Windows.Forms;
#if JALLAZO
using RENRITIA.JALLAZO.DevGridOp;
#else
using IXRATOR.DevGridOp;
#endif
using RENRITIA.Interfaces;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Form du router.
    /// </summary>
    public partial class FormRouter : FormMixerBase, IDevGridMatrixForm
    {
        private DataRouter router;
        private CModule m_module;

        /// <summary>
        /// N is the input count and M the output count, both read from the module prototype.
        /// router.On is indexed [input, output].
        /// </summary>
        int N;
        int M;

        private CDevGridOpManager m_GridOpManager;
        private CDevGridOpBase m_MainChecks;

        /// <summary>
        /// This is set by every SetCheckOfMainGrid call and is kept afterwards, so
        /// ChangeInputsIndex and ChangeOutputsIndex also follow the last caller's choice.
        /// </summary>
        private bool m_StopRefreshPropertyGrid = false;

        public FormRouter(CModule module)
            : base(module)
        {
            m_module = module;

            N = module.ModuleProto.nIn;
            M = module.ModuleProto.nOut;

            router = (DataRouter)Module.CoreData;
            // The designer controls must exist before InitUI runs, because it hands the scroll
            // bars to the grid manager.
            InitializeComponent();
            InitUI();
            UpdateUIForPrivilege();
        }

        private void FormRouter_XB_Load(object sender, EventArgs e)
        {
            SetFormBounds();

            m_GridOpManager.BeginUpdate();

            m_GridOpManager.DefaultRowHeight = CalcDefaultRowHeight();
            m_GridOpManager.DefaultColumnWidth = CalcDefaultColumnWidth();

            m_GridOpManager.EndUpdate(true);
            SetPopSpinTrackProperties();
        }

        public void InitUI()
        {
            // Grid edits are ignored while the matrix is filled. The edit handler is also only
            // attached after the first fill.
            FireByCode = true;

            Node.CViewFunctions.gPlaceFormToInvisible(this);

            m_GridOpManager = new CDevGridOpManager(this, this.hScrollBar1, this.vScrollBar1);
            m_GridOpManager.SuspendLayout();
            m_GridOpManager.BeginUpdate();

            int Columns = N;
            int Rows = M;

            // 设置列标记和行标记行高列宽
            m_GridOpManager.DefaultRowHeight = CalcDefaultRowHeight();
            m_GridOpManager.DefaultColumnWidth = CalcDefaultColumnWidth();

            // Patch Check assembly
            m_MainChecks = new CDevGridOpMainRouter(m_GridOpManager, gridMain, Rows, Columns);
            m_GridOpManager.Add(m_MainChecks);

            // The grid is filled from router.On before EndUpdate, so the first paint shows the
            // stored routing.
            UpdateData(true);

            m_GridOpManager.EndUpdate(true);
            m_GridOpManager.ResumeLayout();

            //-- set title
            this.Text = "Router " + N.ToString() + "x" + M.ToString();
            PerformLayout();

            m_GridOpManager.GridEditValueChanged += new CDevGridOpManager.GridEditValueChangedHandler(m_GridOpManager_GridEditValueChanged);
            m_GridOpManager.GridPopupMenuEvt += new CDevGridOpManager.GridPopupMenuHandler(m_GridOpManager_GridPopupMenuEvt);

            SetPopSpinTrackProperties();

            FireByCode = false;
        }

        public void SetPopSpinTrackProperties()
        {
            popSpinTrack.SetMaxMin(12, -100, true);
            m_GridOpManager.PopSpinTrack = popSpinTrack;
            popSpinTrack.Width = 60;
            // The spin editor is kept the same height as a grid row (23).
            popSpinTrack.SpinEditHeight = CalcDefaultRowHeight();
        }


        public void UpdateData(bool bValueToControl)
        {
            int Columns = N;
            int Rows = M;
            int i, j;

            // Only the data-to-grid direction exists. Passing false changes nothing.
            if (bValueToControl)    //挡板上->UI
            {
                FireByCode = true;
                m_MainChecks.BeginDataUpdate();
                for (i = 0; i < Columns; i++)
                {
                    for (j = 0; j < Rows; j++)
                    {
                        // The first cell index is the input (0..N-1) and the second is the output
                        // (0..M-1), the same order as router.On.
                        m_MainChecks.SetRowCellValue(i, j, router.On[i, j]);
                    }
                }
                m_MainChecks.EndDataUpdate();
                FireByCode = false;
            }
        }

        // Set Form Size and Position
        public void SetFormBounds()
        {
            // This is the row height minus 5, which gives 18 with the current 23-pixel rows.
            int h = CalcDefaultRowHeight() - 5;
            int w = CalcDefaultColumnWidth();

            CDevGridMatrixFormFuncs.SetFormBounds(this, tlpBackgrand, tlpMain, h, w);
        }

        // 计算格的宽度
        public int CalcDefaultColumnWidth()
        {
            // These are fixed pixel sizes. The form uses AutoScaleMode.None, so they are not
            // scaled.
            return 28;
        }

        public int CalcDefaultRowHeight()
        {
            return 23;
        }


        #region IDevGridMatrixForm 成员

        public int GetRowsCount()
        {
            return N;
        }

        public int GetColumnsCount()
        {
            return M;
        }

        public CModule GetModule()
        {
            return m_module;
        }

        public Form GetForm()
        {
            return this;
        }

        public CDevGridOpManager GetGridOpManager()
        {
            return m_GridOpManager;
        }

        public IMatrixModuleData GetMatrixModuleData()
        {
            return router;
        }


        public void SetCheckOfMainGrid(int r, int c, bool bChecked, bool bStopRefreshPropertyGrid)
        {
            m_StopRefreshPropertyGrid = bStopRefreshPropertyGrid;

            bool bMute = bChecked;
            router.On[r, c] = bMute;
            // An output is fed by at most one input. Turning a crosspoint on clears every other
            // input in column c. Turning it off touches nothing else, so an output can be left
            // with no input.
            if (bMute)
            {
                // An update batch is opened only if the caller has not already opened one.
                // Otherwise ending it here would close the caller's batch early.
                bool bWasUpdating = m_MainChecks.IsUpdating;
                if (!bWasUpdating)
                {
                    m_MainChecks.BeginUpdate();
                    m_MainChecks.BeginDataUpdate();
                }
                for (int j = 0; j < router.N; j++)
                {
                    if (j != r)
                    {
                        if (router.On[j, c] == true)
                        {
                            router.On[j, c] = false;
                            m_MainChecks.SetRowCellValue(j, c, false);
                        }
                    }
                }
                if (!bWasUpdating)
                {
                    m_MainChecks.EndDataUpdate();
                    m_MainChecks.EndUpdate();
                }

            }

            // The property grid shows one output (or one input) at a time. Property names are
            // 1-based, so c = 0 maps to "Output 1".
            if (router.IndexBy == "Outputs")
            {
                if (c != router.OutputsIndex)
                {
                    router.OutputsIndex = c;
                    for (int i = 0; i < router.N; i++)
                        Module.SetPropertyValue("Input " + (i + 1).ToString(), router.On[i, c] ? "ON" : "OFF");
                    Module.SetPropertyValue("Outputs", "Output " + (c + 1).ToString());
                }
                else
                {
                    // For the same output, all input rows are rewritten, because the clearing step
                    // above may have switched some of them off.
                    for (int i = 0; i < router.N; i++)
                        Module.SetPropertyValue("Input " + (i + 1).ToString(), router.On[i, c] ? "ON" : "OFF");
                }
            }
            else
            {
                // When indexed by inputs, switching input rewrites all of its outputs. For the
                // same input only cell c can have changed, since the clearing step only touches
                // other inputs.
                if (r != router.InputsIndex)
                {
                    router.InputsIndex = r;
                    for (int i = 0; i < router.M; i++)
                        Module.SetPropertyValue("Output " + (i + 1).ToString(), router.On[r, i] ? "ON" : "OFF");
                    Module.SetPropertyValue("Inputs", "Input " + (r + 1).ToString());
                }
                else
                    Module.SetPropertyValue("Output " + (c + 1).ToString(), router.On[r, c] ? "ON" : "OFF");
            }

            // When the flag is set, neither the property grid nor the listeners are told of the
            // change.
            if (!m_StopRefreshPropertyGrid)
            {
                Module.propertyGrid.Refresh();
                Module.RaiseModulePropertyChanged();
            }
        }

        public void SetCheckLabelOfMainGrid(int r, int c, decimal dValue)
        {
        }

        protected override void OnExecPopupMenuFunc(DevGridMouseAction eMouseAction, CGridPopupMenuArgs e)
        {
            e.tableIsLevel = true;
            CDevGridMatrixFormFuncs.ExecPopupMenuFunc(this, eMouseAction, e);
        }

        private void m_GridOpManager_GridPopupMenuEvt(object sender, CGridPopupMenuArgs e)
        {
            ShowPopupMenu(e.MouseLocationOnScreen, e);
        }

        void m_GridOpManager_GridEditValueChanged(object sender, CGridEditValueChangedArgs e)
        {
            // Values written by code are not handled again as user edits.
            if (FireByCode)
                return;

            CDevGridMatrixFormFuncs.OnGridOpManager_GridEditValueChanged(this, sender, e);
        }

        #endregion

        public override void UpdateUIFromCoreData()
        {
            UpdateData(true);
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            // The grid writes below are made by code. FireByCode stops the edit handler from
            // treating them as user edits.
            FireByCode = true;
            ModulePropertyDescriptor pDp = (ModulePropertyDescriptor)sender;
            // "Input k" properties describe the currently selected output, so that whole column is
            // reloaded whatever k is.
            if (pDp.Name.StartsWith("Input "))
            {
                string[] splits = pDp.Name.Split(' ');

                if (splits.Length == 2)
                {
                    for (int i = 0; i < router.N; i++)
                    {
                        m_MainChecks.SetRowCellValue(i, router.OutputsIndex, router.On[i, router.OutputsIndex]);
                    }
                }
            }
            else if (pDp.Name.StartsWith("Output "))
            {
                string[] splits = pDp.Name.Split(' ');
                // "Output 3" maps to column 2.
                int outindex = int.Parse(splits[1]) - 1;
                if (splits.Length == 2)
                {
                    for (int i = 0; i < router.N; i++)
                    {
                        m_MainChecks.SetRowCellValue(i, outindex, router.On[i, outindex]);
                    }
                }
            }
            FireByCode = false;
        }

        private void ChangeInputsIndex(int i)
        {
            router.InputsIndex = i;
            for (int j = 0; j < router.M; j++)
                Module.SetPropertyValue("Output " + (j + 1).ToString(), router.On[router.InputsIndex, j] ? "ON" : "OFF");
            Module.SetPropertyValue("Inputs", "Input " + (i + 1).ToString());
            if (!m_StopRefreshPropertyGrid)
                FormMain.Instance.propertyGrid.Refresh();
        }

        private void ChangeOutputsIndex(int i)
        {
            router.OutputsIndex = i;
            for (int j = 0; j < router.N; j++)
                Module.SetPropertyValue("Input " + (j + 1).ToString(), router.On[j, router.OutputsIndex] ? "ON" : "OFF");
            Module.SetPropertyValue("Outputs", "Output " + (i + 1).ToString());
            if (!m_StopRefreshPropertyGrid)
                FormMain.Instance.propertyGrid.Refresh();
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            if (m_GridOpManager != null)
                this.m_GridOpManager.UpdateUIForPrivilegeImpl(readOnly);
        }
    }
}

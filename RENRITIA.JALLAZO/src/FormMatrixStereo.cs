using DevExpress.XtraGrid;
using Node.Comm;
using RENRITIA.JALLAZO.DevGridOp;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Control dialog of the stereo matrix mixer (DataMatrixStereo): the matrix dialog (FormMatrix,
    /// shared with 002) with output mutes and levels/identifiers on top, inputs on the left,
    /// crosspoints (on/off, level shown in the cell) in the main grid. Rows and columns are the ones the user sees: a
    /// mono channel is one row/column and a stereo pair is one (InputCount_Mix x OutputCount_Mix);
    /// DataMatrixStereo maps them to its physical channels. The input grid has four columns
    /// (FormMaxtrixStereoDNS): mute, level, pan and identifier; pan is locked on the mono rows
    /// (the first InMonoCount) and the identifier in run mode (CDevGridOpLeft).
    /// </summary>
    public class FormMatrixStereo : FormMatrix
    {
        /// <summary>Input grid columns.</summary>
        private const int C_ColMute = 0, C_ColLevel = 1, C_ColPan = 2, C_ColIdentifier = 3;
        /// <summary>Pan range of the input grid (whole steps, "Left n" .. "Right n"). The device's
        /// range is not in the tree; -100..100 is used.</summary>
        private const int C_PanMin = -100, C_PanMax = 100;

        private CDevGridOpLeft m_LeftMuteLevelPanIn;

        public FormMatrixStereo(CModule module)
            : base(module, ((DataMatrixStereo)module.CoreData).InputCount_Mix, ((DataMatrixStereo)module.CoreData).OutputCount_Mix)
        {
        }

        private new DataMatrixStereo Matrix
        {
            get { return (DataMatrixStereo)base.Matrix; }
        }

        protected override float InputsWidth
        {
            get { return 200F; }
        }

        protected override CDevGridOpBase NewInputGrid(CDevGridOpManager manager, GridControl grid)
        {
            m_LeftMuteLevelPanIn = new CDevGridOpLeft(manager, grid, 4, N, DevGridCreateDNSOption.FormMaxtrixStereoDNS);
            m_LeftMuteLevelPanIn.MaxStopEditingRowCount = Matrix.InMonoCount;
            m_LeftMuteLevelPanIn.SetColumnMinMax(C_ColLevel, -100, 12, false);
            m_LeftMuteLevelPanIn.SetColumnMinMax(C_ColPan, C_PanMin, C_PanMax, true);
            return m_LeftMuteLevelPanIn;
        }

        protected override void ShowInput(int r)
        {
            m_LeftMuteLevelPanIn.SetRowCellValue(r, C_ColMute, Matrix.GetInput_I(r));
            m_LeftMuteLevelPanIn.SetRowCellValue(r, C_ColLevel, Matrix.GetInput_I_Level_dB(r));
            m_LeftMuteLevelPanIn.SetRowCellValue(r, C_ColPan, Matrix.GetInput_I_Pan(r));
            m_LeftMuteLevelPanIn.SetRowCellValue(r, C_ColIdentifier, Matrix.GetInput_I_Identifier(r));
        }

        /// <summary>
        /// Input edits are handled here (the shared handler knows the three-column input grid, not
        /// the pan column); outputs and crosspoints go to the shared handler.
        /// </summary>
        protected override void m_GridOpManager_GridEditValueChanged(object sender, CGridEditValueChangedArgs e)
        {
            if (FireByCode || e.GridOp != m_LeftMuteLevelPanIn)
            {
                base.m_GridOpManager_GridEditValueChanged(sender, e);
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

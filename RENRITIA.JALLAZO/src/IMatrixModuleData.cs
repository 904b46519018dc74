#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Interface of matrix module dat for form.
    /// </summary>
    public interface IMatrixModuleData
    {
        /// <summary>
        /// The single-index accessors address one input or output by index. The meaning of an
        /// out-of-range index is left to the implementation.
        /// </summary>
        bool GetInput_I(int nIndex);

        void SetInput_I(int nIndex, bool value);

        decimal GetInput_I_Level_dB(int nIndex);

        void SetInput_I_Level_dB(int nIndex, decimal value);

#if JALLAZO
        // Pan exists only on the JALLAZO (DM8500) stereo mixers.
        decimal GetInput_I_Pan(int nIndex);

        void SetInput_I_Pan(int nIndex, decimal value);
#endif

        bool GetOutput_I(int nIndex);

        void SetOutput_I(int nIndex, bool value);

        decimal GetOutput_I_Level_dB(int nIndex);

        void SetOutput_I_Level_dB(int nIndex, decimal value);

        /// <summary>
        /// The two-index accessors address the crosspoint at a given row and column of the matrix.
        /// </summary>
        bool GetLevel_State(int nRowIndex, int nColumnIndex);

        void SetLevel_State(int nRowIndex, int nColumnIndex, bool value);

        decimal GetLevel_dB(int nRowIndex, int nColumnIndex);

        void SetLevel_dB(int nRowIndex, int nColumnIndex, decimal value);

        bool GetDelay_State(int nRowIndex, int nColumnIndex);

        void SetDelay_State(int nRowIndex, int nColumnIndex, bool value);

        decimal GetDelay(int nRowIndex, int nColumnIndex);

        void SetDelay(int nRowIndex, int nColumnIndex, decimal value);

        /// <summary>
        /// Get main boolss.
        /// </summary>
        /// <param name="tableIsLevel"></param>
        /// <returns></returns>
        Boolss GetMainBoolss(bool tableIsLevel = true);

        /// <summary>
        /// Input modules identifiter of column.
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        string GetInput_I_Identifier(int nIndex);

        /// <summary>
        /// Input modules identifiter of row.
        /// </summary>
        /// <param name="nIndex"></param>
        /// <param name="value"></param>
        void SetInput_I_Identifier(int nIndex, string value);

        /// <summary>
        /// Output modules identifiter of column.
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        string GetOutput_I_Identifier(int nIndex);

        /// <summary>
        /// Output modules identifiter of row.
        /// </summary>
        /// <param name="nIndex"></param>
        /// <param name="value"></param>
        void SetOutput_I_Identifier(int nIndex, string value);
    }
}

using DevExpress.XtraEditors;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Parameters dialog of the Audio Recorder block: mono or stereo recording (its inputs) and
    /// whether its control inputs (record, stop) are shown as top ports.
    /// </summary>
    public class FormAudioRecorderPara : FormCountPara
    {
        /// <summary>The control inputs: record and stop.</summary>
        public const int C_LogicInputCount = 2;

        private readonly CheckEdit checkControlInputs;

        public FormAudioRecorderPara(CModule module, bool inserting)
            : base(module, inserting, "Audio Recorder", "Channel", new[] { 1, 2 }, 1, 2, module.ModuleProto.nIn)
        {
            checkControlInputs = AddOption("Control Inputs", module.ModuleProto.nTop > 0);
        }

        protected override void ApplyPara()
        {
            Module.ChangeInOutTopNum(N, Module.ModuleProto.nOut, checkControlInputs.Checked ? C_LogicInputCount : 0);
        }
    }
}

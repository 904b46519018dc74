using System;
using System.Linq;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public partial class FormPresetProgress : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Stays None until PresetAck runs, so on closing it tells a device reply apart from a
        /// user-forced close.
        /// </summary>
        public EnumPresetCmdResult Result = EnumPresetCmdResult.None;
        public CClient Client;
        public EnumPresetCmd PresetCmd;
        public CPresetRec Preset;
        public short NPresetIDAck;
        public FormPresetProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The callback is registered before any command goes out, so a reply that arrives at once
        /// is still caught.
        /// </summary>
        private void FormPresetProgress_Shown(object sender, EventArgs e)
        {
            Client.CmdProcessor.PresetCallback = new CDelegate.delegateV2II(this.PresetAck);

            if (PresetCmd == EnumPresetCmd.RecallPreset)
                Client.CmdProcessor.SendRecallPreset(Preset.NPresetID);
            else if (PresetCmd == EnumPresetCmd.DeletePreset)
                Client.CmdProcessor.SendDeletePreset(Preset.NPresetID);
            else //Savepreset, Addpreset
            {
                // Add and save send the packed preset; recall and delete send only its ID.
                byte[] aPreset = CDesignCompile.PackPreset(Preset);
                if (PresetCmd == EnumPresetCmd.AddPreset)
                    Client.CmdProcessor.SendAddPreset(aPreset);
                else if (PresetCmd == EnumPresetCmd.SavePreset)
                    Client.CmdProcessor.SendSavePreset(aPreset);
            }
        }

        private void FormPresetProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Result == EnumPresetCmdResult.None)  //No reply
            {
                DialogResult dr = CMsgBox.ConfirmBox("Hasn't got reply from device.\r\nIf you continue to close, applicaton will not match with device, \r\nso please reconnect with device.", "Warning");
                if (dr == DialogResult.No)
                {
                    // Answering No keeps the dialog open to wait for the reply.
                    e.Cancel = true;
                    return;
                }
            }

            // Cleared only once closing goes ahead, so a late reply cannot close a disposed form.
            Client.CmdProcessor.PresetCallback = null;
        }

        private void PresetAck(int nPresetID, int status)
        {
            NPresetIDAck = (short)nPresetID;
            if (status == 1)
                Result = EnumPresetCmdResult.Success;
            else
                Result = EnumPresetCmdResult.Fail;

            // The callback may run off the UI thread, so Close is marshalled through Invoke.
            this.Invoke(new MethodInvoker(this.Close));
        }
    }
}

using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RENRITIA.Interfaces;
using IXRATOR;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
	public partial class FormNoise : FormBaseCtrlDlg
	{
        private DataNoise noise;
        private bool m_isPink;

		public FormNoise( CModule module, bool isPink)
			: base(module)
		{
            m_isPink = isPink;
            noise = (DataNoise)Module.CoreData;

			InitializeComponent();
			// Init sets the controls, so it must follow InitializeComponent.
			Init();
            UpdateUIForPrivilege();
		}
        private void Init()
        {
            FireByCode = true;

            checkMute.Checked = noise.Mute;
            spinLevel.EditValue = noise.Level_dBu;

            if (m_isPink)
                this.Text = "Pink Noise";
            else
                this.Text = "White Noise";
            
            FireByCode = false;
        }

        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;
            checkMute.Checked = noise.Mute;
            spinLevel.EditValue = noise.Level_dBu;
            FireByCode = false;
        }
        public override void ModulePropertyChangedOutside( object sender, EventArgs args )
        {
            // Setting the controls fires their change handlers; FireByCode makes them return, so
            // an outside change is not written back and re-sent.
            FireByCode = true;

            ModulePropertyDescriptor pd = (ModulePropertyDescriptor)sender;
            // These names must match those passed to SetPropertyValueImmediately, or outside
            // changes are ignored.
            if( pd.Name == "Mute" )
                checkMute.Checked = noise.Mute;
            else if( pd.Name == "Level (dBu)" )
                spinLevel.EditValue = noise.Level_dBu;

            FireByCode = false;
        }

        private void checkMute_CheckedChanged(object sender, EventArgs e)
        {
            // Only user edits reach the module.
            if (FireByCode)
                return;

            noise.Mute = checkMute.Checked;
            // Mute is sent as the text "Muted" or "Unmuted".
            Module.SetPropertyValueImmediately("Mute", noise.Mute ? "Muted" : "Unmuted");
        }

        private void spinLevel_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            noise.Level_dBu = spinLevel.Value;
            Module.SetPropertyValueImmediately("Level (dBu)", noise.Level_dBu);
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            checkMute.ReadOnly = readOnly;
            spinLevel.ReadOnly = readOnly;
        }
    }
}

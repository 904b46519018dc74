/*
 * A dialog lets the user choose which of a Dante module's available channels are used, with a cap
 * on the count picked from a combo of 1 to 16. The constructor reads the module's current channel
 * numbers, fills the checked list with the available channels, pre-checks the current ones and
 * sets the cap to its highest choice. Every change path (combo, item check, Select Top, Clear)
 * sets FireByCode while it calls SetItemChecked, so ItemCheck does not re-enter, and then
 * recomputes the selection. OK is enabled only when the selection differs from the starting
 * numbers, and OK hands the new numbers to the DanteModule.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using RENRITIA.JALLAZO;

namespace RENRITIA.JALLAZO
{
	public class FormDantePara : FormBasePara
	{
		#region Data members.

		/// <summary>
		/// Channel numbers held when the dialog opened; used to pre-check items and as the baseline
		/// for enabling OK.
		/// </summary>
		readonly int[] _OldChannelNumbers;

		List<int> _availableChannels;

		#region Controls

		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private ControlComboBoxEdit comboMaxCount;
		private DevExpress.XtraEditors.CheckedListBoxControl listBoxChannels;
		private DevExpress.XtraEditors.SimpleButton btnSelect;
		private DevExpress.XtraEditors.SimpleButton btnClear;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelCount;

		#endregion

		#endregion

		public FormDantePara(CModule module, bool inserting)
			: base(module, inserting)
		{
			// Read before Init, because InitListBox checks items against this array.
			_OldChannelNumbers = ( (DataDante)Module.CoreData ).ChannelNumbers;
			InitializeComponent();
			Init();
		}

		#region Init
		void Init()
		{
			// Keeps the combo's SelectedIndexChanged handler from running while the controls are
			// still being filled.
			FireByCode = true;

			_availableChannels = ( (DataDante)Module.CoreData ).AvailableChannelNumbers();

			InitListBox( _availableChannels );
			InitMaxCountCombo( _availableChannels.Count );

			UpdateBtnText();
			UpdateCountAndOK();

			FireByCode = false;
		}

		void InitListBox( List<int> availableChannels )
		{
			for ( int i = 0; i<availableChannels.Count; i++ )
			{
				string channelStringName = "Channel " + availableChannels[i];
				listBoxChannels.Items.Add( channelStringName );
				// For example, available [3, 5, 7] and old [5] checks only item 1, "Channel 5".
				var isChecked = Array.IndexOf( _OldChannelNumbers, availableChannels[i] ) >= 0;

				if ( isChecked )
					listBoxChannels.SetItemChecked( i, isChecked );
			}
		}

		void InitMaxCountCombo( int availableChannelsCount )
		{
			comboMaxCount.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;

			// The cap never exceeds 16: with 20 channels available the items run "1 Channel" to
			// "16 Channels" and index 15 is selected. With none available, count is 0, the index
			// is -1 and MaxCount becomes 0.
			var count = Math.Min( availableChannelsCount, 16 );

			var items = new List<string>();
			for ( int i = 0; i<count; i++ )
			{
				string item = ( i + 1 ).ToString() + " Channel";
				if ( i > 0 )
					item += "s";

				items.Add( item );
			}
			comboMaxCount.Properties.Items.AddRange( items );
			comboMaxCount.SelectedIndex = count - 1;
		}
		#endregion

		#region Properties

		int MaxCount
		{
			// Item i of the combo stands for i + 1 channels.
			get { return comboMaxCount.SelectedIndex + 1; }
		}

		#endregion

		#region Control event handlers

		private void comboMaxCount_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( FireByCode ) return;

			UpdateBtnText();
			// Lowering the cap unchecks the surplus before the count and OK state are refreshed.
			ClearExceedingChannels();
			UpdateCountAndOK();
		}

		void UpdateLabelCount()
		{
			labelCount.Text = ( listBoxChannels.CheckedItemsCount ).ToString() + " Channels selected";
		}

		void ClearExceedingChannels()
		{
			FireByCode = true;

			if ( listBoxChannels.CheckedItemsCount > MaxCount )
			{
				var checkedIndices = listBoxChannels.CheckedIndices;
				// Keeps the first MaxCount checked items in list order. With checked indices [0,
				// 2, 4, 6] and MaxCount 2, items 6 and then 4 are unchecked.
				for ( int i = checkedIndices.Count - 1; i >= MaxCount; i-- )
				{
					listBoxChannels.SetItemChecked( checkedIndices[i], false );
				}
			}

			FireByCode = false;
		}

		void UpdateBtnText()
		{
			string unselected = "Select Top " + MaxCount.ToString() + " channel";
			if ( MaxCount > 1 )
				unselected += "s";

			btnSelect.Text = unselected;
		}

		void UpdateCountAndOK()
		{
			var newChannels = GetNewChannelNumbers();

			btnOK.Enabled = !IsIntArraysEquals( newChannels, _OldChannelNumbers );

			UpdateLabelCount();
		}

		bool IsIntArraysEquals( int[] intArray1, int[] intArray2 )
		{
			// Arrays in a different order count as different, because elements are compared by
			// position.
			if ( intArray1.Length != intArray2.Length ) return false;

			for ( int i = 0; i<intArray1.Length; i++ )
			{
				if ( intArray1[i] != intArray2[i] )
					return false;
			}

			return true;
		}

		int[] GetNewChannelNumbers()
		{
			List<int> channels = new List<int>();
			for ( int i = 0; i<listBoxChannels.ItemCount; i++ )
			{
				bool isChecked = listBoxChannels.GetItemChecked( i );
				if ( isChecked )
				{
					// The number is parsed back from the "Channel N" text, so this split must
					// match the format built in InitListBox.
					string[] items = listBoxChannels.GetItemText( i ).Split( ' ' );
					channels.Add( int.Parse( items[1] ) );
				}
			}

			return channels.ToArray();
		}

		private void listBoxChannels_ItemChecking( object sender, DevExpress.XtraEditors.Controls.ItemCheckingEventArgs e )
		{

		}

		private void listBoxChannels_ItemCheck( object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e )
		{
			if ( FireByCode ) return;

			FireByCode = true;

			// If the cap is exceeded, the item just toggled is unchecked again. FireByCode keeps
			// that SetItemChecked from re-entering this handler.
			if ( listBoxChannels.CheckedItemsCount > MaxCount )
			{
				CMsgBox.MsgBox( "Can't select more than " + MaxCount.ToString() + " channels." );
				listBoxChannels.SetItemChecked( e.Index, false );
			}

			UpdateCountAndOK();

			FireByCode = false;
		}

		private void btnSelect_Click( object sender, EventArgs e )
		{
			FireByCode = true;

			// Checks the first MaxCount items in list order and unchecks all the others.
			for ( int i = 0; i<MaxCount; i++ )
			{
				listBoxChannels.SetItemChecked( i, true );
			}

			for ( int i = MaxCount; i<listBoxChannels.ItemCount; i++ )
			{
				listBoxChannels.SetItemChecked( i, false );
			}

			UpdateCountAndOK();

			FireByCode = false;
		}

		private void btnClear_Click( object sender, EventArgs e )
		{
			FireByCode = true;

			for ( int i = 0; i<listBoxChannels.ItemCount; i++ )
			{
				listBoxChannels.SetItemChecked( i, false );
			}

			UpdateCountAndOK();

			FireByCode = false;
		}

		/// <summary>
		/// btnOK also has DialogResult OK, so a modal caller sees OK after the module's channels
		/// are changed.
		/// </summary>
		private void btnOK_Click( object sender, EventArgs e )
		{
			( (DanteModule)Module ).ChangeChannelNumbers( GetNewChannelNumbers() );
			this.Close();
		}

		private void btnCancel_Click( object sender, EventArgs e )
		{
			this.Close();
		}
		#endregion

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.comboMaxCount = new ControlComboBoxEdit();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.label1 = new System.Windows.Forms.Label();
			this.btnSelect = new DevExpress.XtraEditors.SimpleButton();
			this.btnClear = new DevExpress.XtraEditors.SimpleButton();
			this.listBoxChannels = new DevExpress.XtraEditors.CheckedListBoxControl();
			this.labelCount = new System.Windows.Forms.Label();
			( (System.ComponentModel.ISupportInitialize)( this.comboMaxCount.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.listBoxChannels ) ).BeginInit();
			this.SuspendLayout();
			// 
			// comboMaxCount
			// 
			this.comboMaxCount.Location = new System.Drawing.Point( 199, 12 );
			this.comboMaxCount.Name = "comboMaxCount";
			this.comboMaxCount.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
			this.comboMaxCount.Properties.DropDownRows = 16;
			this.comboMaxCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboMaxCount.Size = new System.Drawing.Size( 98, 20 );
			this.comboMaxCount.TabIndex = 29;
			this.comboMaxCount.SelectedIndexChanged += new System.EventHandler( this.comboMaxCount_SelectedIndexChanged );
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point( 166, 296 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size( 66, 23 );
			this.btnCancel.TabIndex = 29;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point( 62, 296 );
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size( 66, 23 );
			this.btnOK.TabIndex = 28;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 33, 15 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 134, 13 );
			this.label1.TabIndex = 39;
			this.label1.Text = "Maximum Channels Count:";
			// 
			// btnSelect
			// 
			this.btnSelect.Location = new System.Drawing.Point( 197, 66 );
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size( 125, 23 );
			this.btnSelect.TabIndex = 28;
			this.btnSelect.Text = "Select Top";
			this.btnSelect.Click += new System.EventHandler( this.btnSelect_Click );
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point( 197, 95 );
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size( 125, 23 );
			this.btnClear.TabIndex = 28;
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler( this.btnClear_Click );
			// 
			// listBoxChannels
			// 
			this.listBoxChannels.Location = new System.Drawing.Point( 31, 45 );
			this.listBoxChannels.Name = "listBoxChannels";
			this.listBoxChannels.Size = new System.Drawing.Size( 136, 202 );
			this.listBoxChannels.TabIndex = 38;
			this.listBoxChannels.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler( this.listBoxChannels_ItemCheck );
			// 
			// labelCount
			// 
			this.labelCount.AutoSize = true;
			this.labelCount.Location = new System.Drawing.Point( 33, 262 );
			this.labelCount.Name = "labelCount";
			this.labelCount.Size = new System.Drawing.Size( 34, 13 );
			this.labelCount.TabIndex = 40;
			this.labelCount.Text = "count";
			// 
			// FormDanteInPara
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 350, 331 );
			this.Controls.Add( this.labelCount );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.btnSelect );
			this.Controls.Add( this.btnClear );
			this.Controls.Add( this.btnCancel );
			this.Controls.Add( this.listBoxChannels );
			this.Controls.Add( this.btnOK );
			this.Controls.Add( this.comboMaxCount );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDanteInPara";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Dante Input parameters";
			( (System.ComponentModel.ISupportInitialize)( this.comboMaxCount.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.listBoxChannels ) ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();

		}
		#endregion
	}

	/// <summary>
	/// The subclasses differ only in the window title.
	/// </summary>
	public class FormDanteOutPara : FormDantePara
	{
		public FormDanteOutPara( CModule module, bool inserting )
			: base( module, inserting )
		{
			Text = "Dante Output parameters";
		}
	}

	public class FormDanteInPara : FormDantePara
	{
		public FormDanteInPara( CModule module, bool inserting )
			: base( module, inserting )
		{
			Text = "Dante Input parameters";
		}
	}
}

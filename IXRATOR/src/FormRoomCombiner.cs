using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Control dialog of the room combiner: one row per room with its name, group, output mute and
    /// level and its source (none or one of the four); "Edit" opens the room's full settings.
    /// Output-side changes go to the rooms of the same group and to the device at once
    /// (DataRoomCombiner.SyncGroupByRoom / SendAllChangedData), as the property grid does.
    /// </summary>
    public class FormRoomCombiner : FormBaseCtrlDlg
    {
        private readonly DataRoomCombiner data;
        private readonly Panel panelRooms = new Panel();
        private readonly List<Control> m_Editors = new List<Control>();

        /// <summary>The room editors open from this dialog.</summary>
        public readonly List<FormRoomCombinerEditRoom> EditRooms = new List<FormRoomCombinerEditRoom>();

        public FormRoomCombiner(CModule module)
            : base(module)
        {
            data = (DataRoomCombiner)module.CoreData;
            Text = module.ModuleProto.FullName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(620, 330);
            string[] heads = { "Room", "Group", "Mute Out", "Level Out", "Source", "" };
            int[] xs = { 10, 170, 250, 340, 440, 540 };
            for (int i = 0; i < heads.Length; i++)
                Controls.Add(new Label { Text = heads[i], Location = new Point(xs[i], 8), AutoSize = true });
            panelRooms.Location = new Point(0, 28);
            panelRooms.Size = new Size(620, 300);
            panelRooms.AutoScroll = true;
            Controls.Add(panelRooms);
            UpdateUIFromCoreData();
            UpdateUIForPrivilege();
        }

        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;
            panelRooms.Controls.Clear();
            m_Editors.Clear();
            for (int r = 0; r < data.RoomCount; r++)
                AddRoomRow(r);
            FireByCode = false;
        }

        private void AddRoomRow(int r)
        {
            int y = r * 26;
            TextEdit name = new TextEdit { Location = new Point(10, y), Size = new Size(150, 20), Text = data.RoomName[r] };
            SpinEdit group = new SpinEdit { Location = new Point(170, y), Size = new Size(70, 20) };
            group.Properties.IsFloatValue = false;
            group.Properties.MinValue = 0;
            group.Properties.MaxValue = DataRoomCombiner.MaxRooms;
            group.Value = data.RoomGroup[r];
            CheckEdit muteOut = new CheckEdit { Location = new Point(250, y), Width = 80, Checked = data.MuteOut[r] };
            muteOut.Properties.Caption = "Muted";
            SpinEdit levelOut = new SpinEdit { Location = new Point(340, y), Size = new Size(90, 20) };
            levelOut.Properties.MinValue = data.LevelOutMin[r];
            levelOut.Properties.MaxValue = data.LevelOutMax[r];
            levelOut.Value = Math.Max(data.LevelOutMin[r], Math.Min(data.LevelOutMax[r], data.LevelOut[r]));
            ComboBoxEdit source = new ComboBoxEdit { Location = new Point(440, y), Size = new Size(90, 20) };
            source.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            source.Properties.Items.Add("None");
            for (int s = 0; s < data.Source_Identifier.Length; s++)
                source.Properties.Items.Add(data.Source_Identifier[s]);
            source.SelectedIndex = data.Source[r];
            SimpleButton edit = new SimpleButton { Text = "Edit", Location = new Point(540, y), Size = new Size(60, 20) };

            name.EditValueChanged += delegate { if (!FireByCode) { data.RoomName[r] = name.Text; Changed(r, false); } };
            group.EditValueChanged += delegate { if (!FireByCode) { data.RoomGroup[r] = (int)group.Value; Changed(r, true); } };
            muteOut.CheckedChanged += delegate { if (!FireByCode) { data.MuteOut[r] = muteOut.Checked; Changed(r, true); } };
            levelOut.EditValueChanged += delegate { if (!FireByCode) { data.LevelOut[r] = levelOut.Value; Changed(r, true); } };
            source.SelectedIndexChanged += delegate { if (!FireByCode) { data.Source[r] = source.SelectedIndex; Changed(r, true); } };
            edit.Click += delegate
            {
                FormRoomCombinerEditRoom frm = new FormRoomCombinerEditRoom(this, Module, r);
                EditRooms.Add(frm);
                frm.FormClosed += delegate { EditRooms.Remove(frm); };
                frm.Show(this);
            };
            Control[] row = { name, group, muteOut, levelOut, source, edit };
            m_Editors.AddRange(row);
            panelRooms.Controls.AddRange(row);
        }

        /// <summary>A room changed: its group follows, the device gets the changes, the grid and the view update.</summary>
        internal void Changed(int room, bool send)
        {
            if (send)
            {
                data.SyncGroupByRoom(room, true);
                data.SendAllChangedData();
            }
            Module.RebuildProperties();
            Module.OnDocumentChanged();
            Module.RaiseModulePropertyChanged();
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            UpdateUIFromCoreData();
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            foreach (Control c in m_Editors)
            {
                BaseEdit edit = c as BaseEdit;
                if (edit != null)
                    edit.ReadOnly = readOnly;
            }
        }
    }

    /// <summary>
    /// One room of the room combiner: input, output and source, each with mute, level and level
    /// range.
    /// </summary>
    public class FormRoomCombinerEditRoom : XtraForm
    {
        private readonly FormRoomCombiner m_Parent;
        private readonly DataRoomCombiner data;
        private readonly int m_Room;
        private readonly List<BaseEdit> m_Edits = new List<BaseEdit>();
        private bool m_FireByCode;

        public FormRoomCombinerEditRoom(FormRoomCombiner parent, CModule module, int room)
        {
            m_Parent = parent;
            data = (DataRoomCombiner)module.CoreData;
            m_Room = room;
            Text = data.RoomName[room];
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            ClientSize = new Size(430, 110);
            string[] heads = { "", "Muted", "Level", "Min", "Max" };
            for (int i = 0; i < heads.Length; i++)
                Controls.Add(new Label { Text = heads[i], Location = new Point(10 + i * 80, 8), AutoSize = true });
            // The arrays are read through getters: a status report from the device replaces them.
            AddLine(0, "Input", () => data.MuteIn, () => data.LevelIn, () => data.LevelInMin, () => data.LevelInMax, false);
            AddLine(1, "Output", () => data.MuteOut, () => data.LevelOut, () => data.LevelOutMin, () => data.LevelOutMax, true);
            AddLine(2, "Source", () => data.MuteSource, () => data.LevelSource, () => data.LevelSourceMin, () => data.LevelSourceMax, true);
            UpdateUIFromCoreData();
        }

        private void AddLine(int line, string caption, Func<bool[]> mute, Func<decimal[]> level, Func<decimal[]> min, Func<decimal[]> max, bool send)
        {
            int y = 28 + line * 26;
            Controls.Add(new Label { Text = caption, Location = new Point(10, y + 3), AutoSize = true });
            CheckEdit check = new CheckEdit { Location = new Point(90, y), Width = 70, Tag = (Func<bool>)(() => mute()[m_Room]) };
            check.CheckedChanged += delegate { if (!m_FireByCode) { mute()[m_Room] = check.Checked; m_Parent.Changed(m_Room, send); } };
            m_Edits.Add(check);
            Controls.Add(check);
            Func<decimal[]>[] values = { level, min, max };
            for (int k = 0; k < 3; k++)
            {
                Func<decimal[]> arr = values[k];
                SpinEdit spin = new SpinEdit { Location = new Point(170 + k * 80, y), Size = new Size(75, 20), Tag = (Func<decimal>)(() => arr()[m_Room]) };
                spin.Properties.MinValue = -100;
                spin.Properties.MaxValue = 12;
                spin.EditValueChanged += delegate
                {
                    if (m_FireByCode) return;
                    arr()[m_Room] = spin.Value;
                    decimal[] lv = level();
                    lv[m_Room] = Math.Max(min()[m_Room], Math.Min(max()[m_Room], lv[m_Room]));
                    m_Parent.Changed(m_Room, send);
                };
                m_Edits.Add(spin);
                Controls.Add(spin);
            }
        }

        public void UpdateUIFromCoreData()
        {
            m_FireByCode = true;
            foreach (BaseEdit edit in m_Edits)
            {
                if (edit is CheckEdit)
                    ((CheckEdit)edit).Checked = ((Func<bool>)edit.Tag)();
                else
                    ((SpinEdit)edit).Value = ((Func<decimal>)edit.Tag)();
            }
            m_FireByCode = false;
        }
    }
}

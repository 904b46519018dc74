using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Node;
using RENRITIA.Interfaces;
using RENRITIA.JALLAZO;
using Xunit;

namespace Tests.Jallazo
{
    /// <summary>
    /// The JALLAZO window's offline design jobs, run through its own menu handlers: a new design
    /// saved and opened again, a damaged file, compile and cost, a palette item dropped on the sheet.
    /// </summary>
    public class JallazoDesignTests : IDisposable
    {
        readonly FormMain form;
        readonly List<string> messages = new List<string>();
        bool designerChosen;
        // Answers every message box and the designer chooser, keeping the boxes' text.
        readonly Timer answerer = new Timer { Interval = 50 };
        readonly string dir = Path.Combine(Path.GetTempPath(), "jallazo-tests-" + Guid.NewGuid().ToString("N"));

        public JallazoDesignTests()
        {
            Directory.CreateDirectory(dir);
            DesignerSwitcher switcher = new DesignerSwitcher();
            Global.DesignerSwitcher = switcher;
            form = new FormMain();
            switcher.Add(DesignerType.JALLAZO, form);
            answerer.Tick += (s, e) => AnswerDialogs();
            answerer.Start();
            form.Show();
            // The window asks for the designer 1 s after it loads; the test starts once that is answered.
            Tests.Online.Online.PumpUntil(() => form.ActiveDesignView != null && designerChosen, 15000);
        }

        public void Dispose()
        {
            answerer.Stop();
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                f.Dispose();
            form.Dispose();
            Directory.Delete(dir, true);
        }

        void AnswerDialogs()
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
            if (box == null) return;
            List<Control> controls = new List<Control>();
            for (int i = 0; i < controls.Count || i == 0; i++)
                controls.AddRange((i == 0 ? box : controls[i - 1]).Controls.Cast<Control>());
            // Mono's message box draws its text, kept in msgbox_text.
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            messages.Add(string.Join(" ", controls.Where(c => !(c is ButtonBase)).Select(c => c.Text)) + text?.GetValue(box));
            Control button = controls.FirstOrDefault(c => c is ButtonBase && new[] { "JALLAZO", "Yes", "OK" }.Contains(c.Text.Replace("&", "")));
            if (button != null && button.Text == "JALLAZO") designerChosen = true;
            // A parameters dialog keeps OK off until something changes: then it is cancelled.
            if (button != null && !button.Enabled) box.DialogResult = DialogResult.Cancel;
            else if (button is IButtonControl) ((IButtonControl)button).PerformClick();
        }

        void Call(string method, params object[] args)
        {
            typeof(FormMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(form, args);
        }

        void NewDesign()
        {
            typeof(FormMain).GetMethod("iNew_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
        }

        // The module data classes are internal to the designer.
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        static object Get(object o, string name)
        {
            FieldInfo field = o.GetType().GetField(name, Any);
            return field != null ? field.GetValue(o) : o.GetType().GetProperty(name, Any).GetValue(o);
        }
        static void Set(object o, string name, object value) { o.GetType().GetProperty(name, Any).SetValue(o, value); }
        static object GetItem(object list, int i) { return list.GetType().GetProperty("Item", Any).GetValue(list, new object[] { i }); }
        static void SetItem(object list, int i, object value) { list.GetType().GetProperty("Item", Any).SetValue(list, value, new object[] { i }); }

        static CModule Insert(ControlDesignView view, EnumModuleType type, float x)
        {
            Assert.True(view.InsertModule(type, CModuleProtoLib.Clone(type).nPara, new PointF(x, 100)));
            return view.GetModules().Last();
        }

        static void Link(ControlDesignView view, CModule from, int output, CModule to, int input)
        {
            CLink link = new CPolygonLink();
            link.FromPort = from.Node.RightPorts[output];
            link.ToPort = to.Node.LeftPorts[input];
            link.UserInsertedPoints.Add(new PointF(150, 40));
            view.Document.Add(link);
        }

        /// <summary>A level block linked to a mute block, and a calendar (a TDataBaseExtend module).</summary>
        ControlDesignView BuildDesign()
        {
            NewDesign();
            ControlDesignView view = form.ActiveDesignView;
            CModule level = Insert(view, EnumModuleType.Control_Level, 0);
            CModule mute = Insert(view, EnumModuleType.Control_Mute, 300);
            CModule calendar = Insert(view, EnumModuleType.Calendar, 600);
            SetItem(Get(level.CoreData, "Level_dB"), 0, -12.5m);
            SetItem(Get(mute.CoreData, "Muted"), 0, true);
            Set(calendar.CoreData, "LogicOutState", (byte)1);
            level.InstanceTag = "Lobby";
            Link(view, level, 0, mute, 0);
            return view;
        }

        string Save(ControlDesignView view, string name)
        {
            view.FilePath = Path.Combine(dir, name);
            CDesignCompile.Instance.CompileView(view, false);
            Assert.True(CDesignCompile.Instance.Save(view));
            return view.FilePath;
        }

        static string Describe(ControlDesignView view)
        {
            IEnumerable<string> modules = view.GetModules().OrderBy(m => m.ID).Select(m =>
                m.ID + ":" + m.ModuleProto.ModuleType + ":" + m.InstanceTag + ":" + m.Node.Location);
            IEnumerable<string> links = view.GetAllLinks().Select(l =>
                ((CModuleNode)l.FromNode).Module.ID + "." + ((UnitNodePort)l.FromPort).SideIndex + ">" +
                ((CModuleNode)l.ToNode).Module.ID + "." + ((UnitNodePort)l.ToPort).SideIndex + ":" + string.Join(",", l.UserInsertedPoints));
            return string.Join(" ", modules) + " | " + string.Join(" ", links);
        }

        [Fact]
        public void SavedDesignOpensAgainAsTheSameDesign()
        {
            ControlDesignView saved = BuildDesign();
            string path = Save(saved, "round.dmd");

            Call("OpenDesignFile", path);
            ControlDesignView opened = form.ActiveDesignView;
            Assert.NotSame(saved, opened);
            Assert.Equal(Describe(saved), Describe(opened));
            Assert.Equal(-12.5m, GetItem(Get(opened.FindModule(EnumModuleType.Control_Level)[0].CoreData, "Level_dB"), 0));
            Assert.Equal(true, GetItem(Get(opened.FindModule(EnumModuleType.Control_Mute)[0].CoreData, "Muted"), 0));
            Assert.Equal((byte)1, Get(opened.FindModule(EnumModuleType.Calendar)[0].CoreData, "LogicOutState"));
        }

        /// <summary>File ▸ Save As of a changed design ends as Save does: the window title shows the file's name without '*', and the design is no longer changed.</summary>
        [Fact]
        public void SaveAsShowsTheNewNameUnchanged()
        {
            ControlDesignView view = BuildDesign();
            Assert.EndsWith("*", form.Text);
            string path = Path.Combine(dir, "renamed.dmd");
            Tests.Online.Online.RunModal(((DevExpress.XtraBars.BarButtonItem)Get(form, "iSaveAs")).PerformClick, 10000, () => Tests.Online.Online.SaveFileAs(path));
            Assert.EndsWith("renamed.dmd", form.Text);
            Assert.False(view.IsDocumentChanged);
        }

        [Fact]
        public void DamagedDesignFileIsRefused()
        {
            string path = Save(BuildDesign(), "damaged.dmd");
            byte[] file = File.ReadAllBytes(path);
            file[file.Length / 2] ^= 0xFF;
            File.WriteAllBytes(path, file);
            int documents = form.TabbedMdiManager.Documents.Count;

            Call("OpenDesignFile", path);

            Assert.Equal(documents, form.TabbedMdiManager.Documents.Count);
            Assert.Contains(messages, m => m.Contains("Invalid file"));
        }

        [Fact]
        public void CompileReportsTheCost()
        {
            ControlDesignView view = BuildDesign();
            form.DoCompile(view);
            Assert.Equal(CompileState.Success, view.CompileResult.State);
            Assert.Contains("Cost: MIPS", form.tbCompile.Text);
            Assert.Contains("3 modules, 1 links", form.tbCompile.Text);
        }

        /// <summary>A changed design that fails to compile, closed with Yes to saving, stays open with its edits.</summary>
        [Fact]
        public void DesignThatFailsToCompileStaysOpenWhenClosedWithSave()
        {
            NewDesign();
            ControlDesignView view = form.ActiveDesignView;
            view.FilePath = Path.Combine(dir, "big.dmd");
            do Insert(view, EnumModuleType.Mixer_Matrix_wDelay, 0);
            while (CDesignCompile.Instance.CalcModulesCost(view).Sum(c => c.Mips) <= 100);

            form.TabbedMdiManager.Close(view.Doc);

            Assert.Contains(form.TabbedMdiManager.Documents, d => d.diagram.DesignView == view);
            Assert.True(view.IsDocumentChanged);
        }

        /// <summary>A changed design never saved, closed with Yes to saving and then Cancel in the Save As dialog, stays open with its edits.</summary>
        [Fact]
        public void DesignStaysOpenWhenItsSaveAsIsCancelledOnClose()
        {
            ControlDesignView view = BuildDesign();
            Func<bool> cancelSaveAs = () =>
                Tests.Online.Online.Press(Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Controls.OfType<Button>().Any(b => b.Text == "Save")), "Cancel");
            Tests.Online.Online.RunModal(() => form.TabbedMdiManager.Close(view.Doc), 10000, cancelSaveAs);

            Assert.Contains(form.TabbedMdiManager.Documents, d => d.diagram.DesignView == view);
            Assert.True(view.IsDocumentChanged);

            // Close All, as on exit, reports the kept tab, so the window stays open too.
            bool closedAll = true;
            Tests.Online.Online.RunModal(() => closedAll = (bool)typeof(FormMain).GetMethod("CloseAllDoc", Any).Invoke(form, new object[] { false }), 10000, cancelSaveAs);
            Assert.False(closedAll);
            Assert.Contains(form.TabbedMdiManager.Documents, d => d.diagram.DesignView == view);
        }

        static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void PresetManagerAddsAndRecallsAPresetOffline()
        {
            ControlDesignView view = BuildDesign();
            object levels = Get(view.FindModule(EnumModuleType.Control_Level)[0].CoreData, "Level_dB");
            typeof(FormMain).GetMethod("iPresetManager_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
            FormPresetManager presets = view.PresetManagerForm;

            Click(presets, "btnNew_Click");
            Assert.Single(view.ListPreset);
            Click(presets, "btnAddAll_Click");
            Click(presets, "btnSave_Click");
            // Out of the preset's editing mode (its popup's Leave), a change is no preset edit.
            presets.GetType().GetMethod("LeaveEditingMode", Any).Invoke(presets, null);
            SetItem(levels, 0, 0m);
            Click(presets, "btnRecall_Click");

            Assert.Equal(-12.5m, GetItem(Get(view.FindModule(EnumModuleType.Control_Level)[0].CoreData, "Level_dB"), 0));
        }

        static void Invoke(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, Any).Invoke(owner, args);
        }

        /// <summary>
        /// A noise gate's dialog, minimised, shows small on the sheet; the saved design opens with it
        /// there, its right click opens Restore/Close, and Restore brings back the full dialog.
        /// </summary>
        [Fact]
        public void MinimisedNoiseGateDialogOpensOnTheSheetAgain()
        {
            NewDesign();
            ControlDesignView view = form.ActiveDesignView;
            CModule gate = Insert(view, EnumModuleType.Dynamic_Noise_Gate, 100);
            view.DoDoubleClick(new CInputEventArgs(), gate.Node);
            Size full = gate.ControlDlg.Size;
            Invoke(gate.ControlDlg, "WndProc", Message.Create(gate.ControlDlg.Handle, 0x112, (IntPtr)0xF020, IntPtr.Zero));   // the minimise button
            Assert.Same(view, gate.ControlDlg.Parent);

            Call("OpenDesignFile", Save(view, "embedded.dmd"));
            CModule opened = form.ActiveDesignView.FindModule(EnumModuleType.Dynamic_Noise_Gate)[0];
            Assert.Same(form.ActiveDesignView, opened.ControlDlg.Parent);
            Invoke(opened.ControlDlg, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            ((DevExpress.XtraBars.PopupMenu)Get(form, "popupMiniWindow")).HidePopup();
            ((DevExpress.XtraBars.BarButtonItem)Get(form, "iMiniRestore")).PerformClick();
            Assert.True(opened.ControlDlg.TopLevel && opened.ControlDlg.Visible && !opened.HasEmbedForm);
            Assert.Equal(full, opened.ControlDlg.Size);
        }

        /// <summary>Insert ▸ Controls ▸ CPE8000, then a click on the sheet, places a CPE8000 wall panel.</summary>
        [Fact]
        public void CPE8000InsertedFromTheMenuIsPlaced()
        {
            NewDesign();
            ControlDesignView view = form.ActiveDesignView;
            DevExpress.XtraBars.BarButtonItem item = (DevExpress.XtraBars.BarButtonItem)Get(form, "iCPE8000");
            Assert.Contains(((DevExpress.XtraBars.BarSubItem)Get(form, "mControls")).ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>(), l => l.Item == item);
            item.PerformClick();
            Invoke(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 100, 0));
            Assert.Single(view.FindModule(EnumModuleType.CPE8000));
        }

        /// <summary>The module's control dialog, opened by a double click.</summary>
        static Form ControlDialog(ControlDesignView view, CModule module)
        {
            view.DoDoubleClick(new CInputEventArgs(), module.Node);
            return module.ControlDlg;
        }

        /// <summary>A calendar schedule edited by a double click in the calendar's dialog, then the dialog's Cancel, leaves the calendar as it was.</summary>
        [Fact]
        public void CalendarScheduleEditIsDroppedByCancel()
        {
            NewDesign();
            CModule calendar = Insert(form.ActiveDesignView, EnumModuleType.Calendar, 0);
            ((DataCalendar)calendar.CoreData).UpdateData(new RENRITIA.JALLAZO.Extends.TCalendarTriggerList { new RENRITIA.JALLAZO.Extends.TCalendarTrigger() }, true);
            Form dialog = ControlDialog(form.ActiveDesignView, calendar);
            ((DevExpress.XtraGrid.Views.Grid.GridView)Get(dialog, "gridviewDetail")).FocusedRowHandle = 0;
            answerer.Stop();
            Tests.Online.Online.RunModal(() => Invoke(dialog, "gridDetail_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 10, 30, 0)), 10000, () =>
            {
                FormCalendarTriggerItem item = Tests.Online.Online.Open<FormCalendarTriggerItem>();
                if (item == null)
                    return false;
                ((CheckEdit)Get(item, "chkTriggerEnabled")).Checked = false;
                return Tests.Online.Online.Press(item, "OK");
            });
            Invoke(dialog, "btnCancel_Click", null, EventArgs.Empty);

            Assert.True(((DataCalendar)calendar.CoreData).TriggerEnabled[0]);
        }

        /// <summary>
        /// A GPIO Volume bound in its dialog to a level's channel 2 and a CP8000 to its channel 1:
        /// the saved design, closed and opened, shows the level in both dialogs and both channels in use.
        /// </summary>
        [Fact]
        public void VolumeBindingsAreKeptBySaveAndOpen()
        {
            NewDesign();
            ControlDesignView view = form.ActiveDesignView;
            CModule level = Insert(view, EnumModuleType.Control_Level, 0);
            CModule gpio = Insert(view, EnumModuleType.GPIO_Volume, 300);
            CModule cp = Insert(view, EnumModuleType.CP8000, 600);
            ((LookUpEdit)Get(ControlDialog(view, gpio), "lookUpModule")).EditValue = level;
            ((ComboBoxEdit)Get(gpio.ControlDlg, "comboChannel")).SelectedIndex = 1;
            ((LookUpEdit[])Get(ControlDialog(view, cp), "LookUpModules"))[0].EditValue = level;
            string path = Save(view, "volumes.dmd");
            form.TabbedMdiManager.Close(view.Doc);

            Call("OpenDesignFile", path);
            ControlDesignView opened = form.ActiveDesignView;
            CModule openedLevel = opened.FindModuleById(level.ID);
            Assert.Same(openedLevel, ((LookUpEdit)Get(ControlDialog(opened, opened.FindModuleById(gpio.ID)), "lookUpModule")).EditValue);
            Assert.Same(openedLevel, ((LookUpEdit[])Get(ControlDialog(opened, opened.FindModuleById(cp.ID)), "LookUpModules"))[0].EditValue);
            short[] channels = (short[])openedLevel.GetModuleLevels()[1];
            Assert.Equal(new object[] { gpio.ID, cp.ID }, new[] { channels[1], channels[0] }.Select(c => opened.GetPeripheralModuleWhichUsingChannel(level.ID, c, 0)?[1]));
        }

        /// <summary>
        /// A click on the Module Library's Input Output caption opens the group with its items drawn,
        /// and USB Input pressed there and dropped on a new sheet places a USB Input module with the
        /// palette's two outputs.
        /// </summary>
        [Fact]
        public void PaletteItemDroppedOnTheSheetPlacesItsModule()
        {
            NewDesign();
            ControlDesignView view = form.ActiveDesignView;
            DevExpress.XtraNavBar.NavBarControl library = (DevExpress.XtraNavBar.NavBarControl)Get(form, "libNavBar");
            Assert.Equal("Input Output", library.CalcHitInfo(new Point(20, 10)).Group.Caption);
            MethodInfo mouseDown = typeof(Control).GetMethod("OnMouseDown", Any);
            mouseDown.Invoke(library, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 20, 10, 0) });
            Tests.Online.Online.PumpUntil(() => ((Control)Get(form, "ioGrid")).Visible, 15000);

            var items = (DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView)Get(form, "ioView");
            Control tiles = items.GridControl.Controls[0];
            Bitmap drawn = new Bitmap(tiles.Width, tiles.Height);
            tiles.DrawToBitmap(drawn, new Rectangle(Point.Empty, tiles.Size));
            Point usb = Enumerable.Range(0, tiles.Width * tiles.Height / 25).Select(i => new Point(i % (tiles.Width / 5) * 5, i / (tiles.Width / 5) * 5))
                .First(p => (items.CalcHitInfo(p).ItemInfo?.Row.RowKey as ListItem)?.Text == "USB Input");
            Assert.Contains(Enumerable.Range(0, 60 * 70), i => drawn.GetPixel(Math.Min(tiles.Width - 1, usb.X + i % 60), Math.Min(tiles.Height - 1, usb.Y + i / 60)).GetBrightness() < 0.5f);

            mouseDown.Invoke(tiles, new object[] { new MouseEventArgs(MouseButtons.Left, 1, usb.X, usb.Y, 0) });
            object pressed = ((DevExpress.XtraGrid.Views.WinExplorer.ViewInfo.WinExplorerViewHitInfo)Get(form, "downHitInfo")).ItemInfo.Row.RowKey;
            Point drop = view.PointToScreen(new Point(100, 100));
            typeof(Control).GetMethod("OnDragDrop", Any).Invoke(view, new object[] { new DragEventArgs(new DataObject(pressed), 0, drop.X, drop.Y, DragDropEffects.All, DragDropEffects.Copy) });

            CModule placed = Assert.Single(view.FindModule(EnumModuleType.USB_Input));
            Assert.Equal(2, placed.Node.RightPorts.Count);
        }

        /// <summary>A new sheet holding the palette's item of this type, selected.</summary>
        CModule DropFromPalette(string list, EnumModuleType type)
        {
            NewDesign();
            ControlDesignView view = form.ActiveDesignView;
            ListItem item = ((List<ListItem>)Get(form, list)).First(i => i.Tag.ModuleType == type);
            Point drop = view.PointToScreen(new Point(100, 100));
            typeof(Control).GetMethod("OnDragDrop", Any).Invoke(view, new object[] { new DragEventArgs(new DataObject(item), 0, drop.X, drop.Y, DragDropEffects.All, DragDropEffects.Copy) });
            CModule placed = Assert.Single(view.FindModule(type));
            view.Selection.Select(placed.Node);
            return placed;
        }

        void ModulesParameters()
        {
            typeof(FormMain).GetMethod("iParameters_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
        }

        /// <summary>
        /// A Room Combiner dropped from the Mixers palette has no rooms yet; Modules > Parameters,
        /// confirmed, gives it two, with their ports and their rows in its control dialog.
        /// </summary>
        [Fact]
        public void RoomCombinerFromThePaletteIsGivenItsRooms()
        {
            CModule combiner = DropFromPalette("mixersList", EnumModuleType.Mixer_Room_Combiner);
            Assert.Equal(0, combiner.Node.RightPorts.Count);

            ModulesParameters();

            Assert.Equal(2 + 4, combiner.Node.LeftPorts.Count);
            Assert.Equal(2, combiner.Node.RightPorts.Count);
            typeof(FormMain).GetMethod("iControlDialog_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
            Assert.Equal(2 * 6, ((Control)Get(combiner.ControlDlg, "panelRooms")).Controls.Count);
            combiner.ControlDlg.Close();
        }

        /// <summary>The delay's Modules > Parameters lists its maximum delays in ms.</summary>
        [Fact]
        public void DelayParametersReadInMilliseconds()
        {
            DropFromPalette("delaysList", EnumModuleType.Module_Delay);
            ModulesParameters();
            Assert.Contains(messages, m => m.Contains("5 ms"));
            Assert.DoesNotContain(messages, m => m.Contains("mss"));
        }

        void Press(string item) { ((DevExpress.XtraBars.BarItem)Get(form, item)).PerformClick(); }

        /// <summary>Opens the Edit menu (its items' states are refreshed then) and clicks one of them.</summary>
        void Edit(string item)
        {
            typeof(FormMain).GetMethod("menuEdit_Popup", Any).Invoke(form, new object[] { null, EventArgs.Empty });
            Press(item);
        }

        /// <summary>
        /// A level picked on the sheet shows its font on the format bar; Bold there makes its label
        /// bold, and the saved design opens with the label still bold.
        /// </summary>
        [Fact]
        public void BoldOnTheFormatBarIsKeptBySaveAndOpen()
        {
            NewDesign();
            ControlDesignView view = form.ActiveDesignView;
            CModule level = Insert(view, EnumModuleType.Control_Level, 0);
            view.Selection.Select(level.Node);
            Assert.Equal(level.Node.Label.Font.Name, form.iFont.EditValue);
            Assert.Equal(level.Node.Label.Font.Size, form.iFontSize.EditValue);

            Press("iBold");
            Assert.True(level.Node.Label.Bold);
            Call("OpenDesignFile", Save(view, "bold.dmd"));
            Assert.NotSame(view, form.ActiveDesignView);
            Assert.True(form.ActiveDesignView.FindModuleById(level.ID).Node.Label.Bold);
        }

        /// <summary>Two modules selected on the sheet: Layout ▸ Align Left is enabled at once and lines up their left edges.</summary>
        [Fact]
        public void AlignLeftLinesUpTheSelectedModules()
        {
            NewDesign();
            ControlDesignView view = form.ActiveDesignView;
            CModule level = Insert(view, EnumModuleType.Control_Level, 0);
            CModule mute = Insert(view, EnumModuleType.Control_Mute, 300);
            view.SelectAll();
            Press("iAlignLeft");
            Assert.Equal(level.Node.IconLeft, mute.Node.IconLeft);
        }

        static object Shown(object module, string row) { return TypeDescriptor.GetProperties(module)[row].GetValue(module); }

        /// <summary>
        /// An EQ band set to 1000 Hz / -3 dB, then Copy and Paste, then Duplicate: each copy's
        /// property grid shows 1000 Hz / -3 dB. The toolbar's Paste is enabled as soon as Copy has run.
        /// </summary>
        [Fact]
        public void CopiesOfAnEqShowItsValuesInThePropertyGrid()
        {
            NewDesign();
            ControlDesignView view = form.ActiveDesignView;
            CModule eq = Insert(view, EnumModuleType.Equalizer_Band_Parametric, 0);
            TypeDescriptor.GetProperties(eq)["Center Frequence (Hz)"].SetValue(eq, 1000m);
            TypeDescriptor.GetProperties(eq)["Filter Gain (dB)"].SetValue(eq, -3m);
            view.Selection.Select(eq.Node);
            Clipboard.Clear();
            Edit("iCopy");
            Press("iPaste");
            Edit("iDuplicate");

            Assert.Equal(3, view.GetModules().Count);
            foreach (CModule copy in view.GetModules())
            {
                Assert.Equal(1000m, Convert.ToDecimal(Shown(copy, "Center Frequence (Hz)")));
                Assert.Equal(-3m, Convert.ToDecimal(Shown(copy, "Filter Gain (dB)")));
            }
        }

        /// <summary>Edit ▸ Cut takes a level off the sheet, and Edit ▸ Paste puts it back with its values.</summary>
        [Fact]
        public void CutModuleIsPastedBack()
        {
            NewDesign();
            ControlDesignView view = form.ActiveDesignView;
            CModule level = Insert(view, EnumModuleType.Control_Level, 0);
            SetItem(Get(level.CoreData, "Level_dB"), 0, -12.5m);
            view.Selection.Select(level.Node);
            Edit("iCut");
            Assert.Empty(view.GetModules());

            Edit("iPaste");
            CModule pasted = Assert.Single(view.GetModules());
            Assert.Equal(-12.5m, GetItem(Get(pasted.CoreData, "Level_dB"), 0));
        }
    }
}

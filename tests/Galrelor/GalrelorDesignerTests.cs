using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IXRATOR;
using Node;
using Xunit;

namespace Tests.Galrelor
{
    /// <summary>
    /// The GALRELOR designer window and its offline jobs: new design, save and open (.dmd),
    /// compile with its cost, presets. One window for all (FormMain is a single instance).
    /// </summary>
    public class GalrelorDesignerTests : IClassFixture<GalrelorDesignerTests.Window>
    {
        /// <summary>The window, disposed after the tests (left to the finalizer, Mono's X11 driver fails at exit).</summary>
        public class Window : IDisposable
        {
            public readonly FormMain Main = new FormMain();

            public Window()
            {
                Main.Show();
            }

            public void Dispose()
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
                    f.Dispose();
            }
        }

        static FormMain s_Main;

        public GalrelorDesignerTests(Window window)
        {
            s_Main = window.Main;
        }

        static FormMain Main()
        {
            Pump(() => s_Main.ActiveDesignView != null);
            return s_Main;
        }

        static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(done());
        }

        /// <summary>A level (2 channels), a mute and a delay linked in a chain, and one preset of the level's first channel.</summary>
        static ControlDesignView NewDesign()
        {
            ControlDesignView view = new ControlDesignView();
            CModule level = new CModule(EnumModuleType.Control_Level);
            CModule mute = new CModule(EnumModuleType.Control_Mute);
            CModule delay = new CModule(EnumModuleType.Module_Delay);
            Assert.True(view.AddModule(level, new PointF(50, 50)));
            Assert.True(view.AddModule(mute, new PointF(250, 50)));
            Assert.True(view.AddModule(delay, new PointF(450, 50)));
            Link(view, level, mute);
            Link(view, mute, delay);
            Data.Field<Decimals>(level.CoreData, "Level_dB")[0] = -6;
            Data.Field<Bools>(mute.CoreData, "Muted")[0] = true;
            Data.Set(delay.CoreData, "Delay_Value", 2.5m);

            AddLevelPreset(view, level);
            return view;
        }

        /// <summary>A preset storing the level's channel 1 at -20 dB (channel 2 is set to -30 but left out by the mask).</summary>
        static CPresetRec AddLevelPreset(ControlDesignView view, CModule level)
        {
            CPresetRec preset = new CPresetRec(view) { NPresetID = view.NextPresetID, PresetName = "Quiet" };
            CPresetModuleRec rec = new CPresetModuleRec(level);
            rec.PresetCoreData.TurnAllMask(false);
            Data.Field<Decimals>(rec.PresetCoreData, "Level_dB")[0] = -20;
            Data.Field<Decimals>(rec.PresetCoreData, "Level_dB")[1] = -30;
            Data.Field<bool[]>(rec.PresetCoreData, "Mask_Level_dB")[0] = true;
            preset.ListModule.Add(rec);
            view.AddPreset(preset);
            return preset;
        }

        static CLink Link(ControlDesignView view, CModule from, CModule to)
        {
            CLink link = new CPolygonLink();
            link.FromPort = from.Node.RightPorts[0];
            link.ToPort = to.Node.LeftPorts[0];
            view.Document.Add(link);
            return link;
        }

        static string SaveToFile(ControlDesignView view)
        {
            view.FilePath = Path.Combine(Path.GetTempPath(), "galrelor-" + Guid.NewGuid().ToString("N") + ".dmd");
            CDesignCompile.CompileView(view, false);
            Assert.True(CDesignCompile.Save(view));
            return view.FilePath;
        }

        /// <summary>Opens a file as File ▸ Open, drag-drop and the recent files do.</summary>
        static void Open(string path)
        {
            typeof(FormMain).GetMethod("OpenDesignFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Main(), new object[] { path });
        }

        [Fact]
        public void WindowOpensWithPaletteDesignTabPropertyGridAndOutputPanel()
        {
            FormMain main = Main();
            Assert.StartsWith("[design", main.ActiveDesignView.Caption);
            Assert.NotEmpty(Data.Field<DevExpress.XtraNavBar.NavBarControl>(main, "libNavBar").Groups);
            Assert.NotNull(main.propertyGrid);
            Assert.Same(main.ActiveDesignView, main.Overview.Observed);
            main.DoCompile(main.ActiveDesignView);
            Assert.True(Data.Field<DevExpress.XtraBars.Docking.DockPanel>(main, "outputPanel").Visible);
            Assert.Contains("Compile succeed", main.tbCompile.Text);
        }

        [Fact]
        public void SavedDesignOpensAsTheSameDesign()
        {
            ControlDesignView saved = NewDesign();
            CModuleProto autoProto = CModuleProtoLib.Clone(EnumModuleType.Mixer_Auto);
            autoProto.nBottom = 2;                                              // 4 channels, 2 logic outs
            CModule auto = new CModule(autoProto);
            CModule ganged = new CModule(EnumModuleType.Control_Level_ganged);
            Assert.True(saved.AddModule(auto, new PointF(50, 250)));
            Assert.True(saved.AddModule(ganged, new PointF(250, 250)));
            Assert.True(saved.AddModule(new CModule(EnumModuleType.Control_Logic_AND), new PointF(450, 250)));
            Data.Field<Bools>(auto.CoreData, "Inverted")[1] = true;
            Data.Field<Bools>(auto.CoreData, "Manual")[3] = true;
            Data.Field<Decimals>(ganged.CoreData, "Level_dB")[0] = -12;
            Open(SaveToFile(saved));
            ControlDesignView opened = Main().ActiveDesignView;
            Assert.Equal(saved.FilePath, opened.FilePath);

            Assert.Equal(saved.GetModules().Select(m => m.ModuleProto.ModuleType + "#" + m.ID),
                opened.GetModules().Select(m => m.ModuleProto.ModuleType + "#" + m.ID));
            CModule level = opened.FindModule(EnumModuleType.Control_Level)[0];
            Assert.Equal(-6m, Data.Field<Decimals>(level.CoreData, "Level_dB")[0]);
            Assert.True(Data.Field<Bools>(opened.FindModule(EnumModuleType.Control_Mute)[0].CoreData, "Muted")[0]);
            Assert.Equal(2.5m, Data.Field<decimal>(opened.FindModule(EnumModuleType.Module_Delay)[0].CoreData, "Delay_Value"));
            Assert.Equal(saved.GetModules()[0].Node.Location, level.Node.Location);
            CDataBase opAuto = opened.FindModuleById(auto.ID).CoreData;
            Assert.Equal(new[] { false, true }, Data.Field<Bools>(opAuto, "Inverted").ToArray());
            Assert.True(Data.Field<Bools>(opAuto, "Manual")[3]);
            Assert.Equal(-12m, Assert.Single(Data.Field<Decimals>(opened.FindModuleById(ganged.ID).CoreData, "Level_dB").ToArray()));
            Assert.Single(opened.FindModule(EnumModuleType.Control_Logic_AND));
            Assert.Equal(new[] { "Control_Level>Control_Mute", "Control_Mute>Module_Delay" },
                opened.GetAllLinks().Select(l => ((CModuleNode)l.FromNode).Module.ModuleProto.ModuleType + ">" + ((CModuleNode)l.ToNode).Module.ModuleProto.ModuleType).OrderBy(s => s));

            CPresetRec preset = Assert.Single(opened.ListPreset);
            Assert.Equal("Quiet", preset.PresetName);
            CPresetModuleRec rec = Assert.Single(preset.ListModule);
            Assert.Same(level, rec.Module);
            Assert.Equal(-20m, Data.Field<Decimals>(rec.PresetCoreData, "Level_dB")[0]);
            Assert.True(Data.Field<bool[]>(rec.PresetCoreData, "Mask_Level_dB")[0]);
            Assert.False(Data.Field<bool[]>(rec.PresetCoreData, "Mask_Level_dB")[1]);
        }

        /// <summary>File ▸ Save As of a changed design ends as Save does: the tab and the window title show the file's name without '*', and the design is no longer changed.</summary>
        [Fact]
        public void SaveAsShowsTheNewNameUnchanged()
        {
            FormMain main = Main();
            XMdiTabPageDocument before = main.ActiveDesignView.Doc;
            LevelOnANewSheet(main, new PointF(100, 100));
            ControlDesignView view = main.ActiveDesignView;
            Assert.EndsWith("*", main.Text);
            string path = Path.Combine(Path.GetTempPath(), "galrelor-" + Guid.NewGuid().ToString("N") + ".dmd");
            Tests.Online.Online.RunModal(Data.Field<DevExpress.XtraBars.BarButtonItem>(main, "iSaveAs").PerformClick, 10000, () => Tests.Online.Online.SaveFileAs(path));
            Assert.EndsWith(Path.GetFileName(path), main.Text);
            Assert.False(view.IsDocumentChanged);
            main.TabbedMdiManager.Close(view.Doc);
            main.TabbedMdiManager.Activate(before);
        }

        /// <summary>A design handed to the tab manager's Add shows in the new tab, with its level on it.</summary>
        [Fact]
        public void DesignHandedToTheTabManagerShowsInItsTab()
        {
            FormMain main = Main();
            XMdiTabPageDocument before = main.ActiveDesignView.Doc;
            ControlDesign design = new ControlDesign();
            Assert.True(design.DesignView.AddModule(new CModule(EnumModuleType.Control_Level), new PointF(50, 50)));
            main.TabbedMdiManager.Add(design, "[handed]", false, "");
            XMdiTabPageDocument doc = main.TabbedMdiManager.Documents.Last();
            Assert.Same(design, doc.diagram);
            Assert.Same(doc, design.DesignView.Doc);
            Assert.Single(doc.diagram.DesignView.FindModule(EnumModuleType.Control_Level));
            using (Timer discard = Tests.Online.Online.PressOnDialogs("No"))
                main.TabbedMdiManager.Close(doc);
            main.TabbedMdiManager.Activate(before);
        }

        /// <summary>
        /// The device has no pass-through modules: its links zone (what CDesignLoad reads without
        /// the virtual modules) joins the level straight to the mute that a pass-through pair feeds;
        /// opened as a design, the pair, its group and both links stay.
        /// </summary>
        [Fact]
        public void LinksThroughPassThroughsReachTheDevice()
        {
            ControlDesignView view = new ControlDesignView();
            CModule level = new CModule(EnumModuleType.Control_Level);
            CModule ptIn = new CModule(EnumModuleType.PassThrough_Audio_In);
            CModule ptOut = new CModule(EnumModuleType.PassThrough_Audio_Out);
            CModule mute = new CModule(EnumModuleType.Control_Mute);
            Assert.True(view.AddModule(level, new PointF(50, 50)));
            Assert.True(view.AddModule(ptIn, new PointF(250, 50)));
            Assert.True(view.AddModule(ptOut, new PointF(50, 250)));
            Assert.True(view.AddModule(mute, new PointF(250, 250)));
            ModuleGroup group = new ModuleGroup { Modules = new[] { ptIn, ptOut } };
            ptIn.Group = ptOut.Group = group;
            view.Groups.Add(group);
            Link(view, level, ptIn);
            Link(view, ptOut, mute);
            CDesignCompile.CompileView(view, false);

            ControlDesignView device = new ControlDesignView();
            Assert.True(CDesignLoad.LoadDesign(device, view.CompileResult.DesignData, 0, false));
            Assert.Equal(new[] { "Control_Level", "Control_Mute" }, device.GetModules().Select(m => m.ModuleProto.ModuleType.ToString()).OrderBy(s => s));
            CLink link = Assert.Single(device.GetAllLinks());
            Assert.Equal(level.ID, ((CModuleNode)link.FromNode).Module.ID);
            Assert.Equal(mute.ID, ((CModuleNode)link.ToNode).Module.ID);

            ControlDesignView opened = new ControlDesignView();
            Assert.True(CDesignLoad.LoadDesign(opened, view.CompileResult.DesignData, 0, true));
            Assert.Equal(new[] { level.ID, mute.ID, ptIn.ID, ptOut.ID }, opened.GetModules().Select(m => m.ID).OrderBy(id => id));
            Assert.Equal(new[] { ptIn.ID, ptOut.ID }, Assert.Single(opened.Groups).Modules.Select(m => m.ID));
            Assert.Equal(2, opened.GetAllLinks().Count);
        }

        /// <summary>
        /// File ▸ New, a PassThrough In dropped from the palette, then Insert ▸ PassThrough Out placed
        /// by a click on the sheet, each confirmed: the in gets a new pass-through ID and group, the
        /// out takes that ID and joins the group, and the saved design opens again with that group.
        /// </summary>
        [Fact]
        public void PassThroughOutInsertedFromTheMenuJoinsTheIn()
        {
            FormMain main = Main();
            XMdiTabPageDocument before = main.ActiveDesignView.Doc;
            typeof(FormMain).GetMethod("iNew_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, null });
            ControlDesignView view = main.ActiveDesignView;
            using (Timer ok = Tests.Online.Online.PressOnDialogs("OK"))
            {
                ListItem paletteIn = Data.Field<List<ListItem>>(main, "specialityList").First(i => i.Text == "PassThrough In");
                Point drop = view.PointToScreen(new Point(100, 100));
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new DragEventArgs(new DataObject(paletteIn), 0, drop.X, drop.Y, DragDropEffects.All, DragDropEffects.Copy) });
                Data.Field<DevExpress.XtraBars.BarButtonItem>(main, "iPassThroughOut").PerformClick();
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 300, 100, 0) });
            }
            CModule ptIn = Assert.Single(view.FindModule(EnumModuleType.PassThrough_Audio_In));
            CModule ptOut = Assert.Single(view.FindModule(EnumModuleType.PassThrough_Audio_Out));
            Assert.Equal(1, Data.Field<int>(ptIn.CoreData, "PassThroughID"));
            Assert.Equal(1, Data.Field<int>(ptOut.CoreData, "PassThroughID"));
            Assert.Equal(new[] { ptIn, ptOut }, Assert.Single(view.Groups).Modules);

            using (Timer reload = Tests.Online.Online.PressOnDialogs("Yes"))   // the saved tab holds the file: reload it
                Open(SaveToFile(view));
            ControlDesignView opened = Main().ActiveDesignView;
            Assert.NotSame(view, opened);
            Assert.Equal(new[] { ptIn.ID, ptOut.ID }, Assert.Single(opened.Groups).Modules.Select(m => m.ID));
            Assert.Equal(1, Data.Field<int>(opened.FindModuleById(ptOut.ID).CoreData, "PassThroughID"));
            main.TabbedMdiManager.Close(opened.Doc);
            main.TabbedMdiManager.Activate(before);
        }

        /// <summary>A press on a cell of one of a matrix dialog's grids, as a click on it.</summary>
        static void PressCell(Form dialog, string grid, int row, int column)
        {
            Control control = (Control)typeof(FormMatrix).GetField(grid, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            DataGridView cells = control.Controls.OfType<DataGridView>().First();
            typeof(DataGridView).GetMethod("OnCellMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cells,
                new object[] { new DataGridViewCellMouseEventArgs(column, row, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
        }

        /// <summary>
        /// A Gain Sharing mixer dropped from the palette and selected: Mute ticked on input 1 and Mix
        /// unticked on input 2 in its control dialog, and direct output 1 muted and set to -6 dB in its
        /// Direct Outputs window, show at once in its property grid rows; in Channel view, Channel 2
        /// shows input 2's identifier.
        /// </summary>
        [Fact]
        public void GainSharingDialogEditsShowInThePropertyGrid()
        {
            FormMain main = Main();
            ControlDesignView view = main.ActiveDesignView;
            ListItem palette = Data.Field<List<ListItem>>(main, "mixersList").First(i => i.Tag.ModuleType == EnumModuleType.Mixer_Auto_GainSharing);
            Point drop = view.PointToScreen(new Point(100, 600));
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new DragEventArgs(new DataObject(palette), 0, drop.X, drop.Y, DragDropEffects.All, DragDropEffects.Copy) });
            CModule mixer = view.FindModule(EnumModuleType.Mixer_Auto_GainSharing).Last();
            // With direct outputs, as Modules > Parameters gives them.
            mixer.ChangeInOutNum(4, 1 + 4);
            view.Selection.Select(mixer.Node);
            main.SelectObjectForPropertyGrid(view.Selection);
            typeof(FormMain).GetMethod("iControlDialog_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, null });
            Form dialog = mixer.ControlDlg;

            PressCell(dialog, "gridMuteLevelIn", 0, 0);
            PressCell(dialog, "gridMain", 1, 0);
            Assert.Equal("Muted", mixer.GetPropertyValue("Input 1 Muted"));
            Assert.Equal("OFF", mixer.GetPropertyValue("State 2"));
            ((Control)typeof(FormMatrix).GetField("panelButtons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Controls.OfType<Button>().First(b => b.Text == "Direct Outputs").PerformClick();
            Form direct = Application.OpenForms.OfType<FormAutoMixerGainSharingDirectOutput>().Single();
            direct.Controls.OfType<DevExpress.XtraEditors.CheckEdit>().First().Checked = true;
            direct.Controls.OfType<DevExpress.XtraEditors.SpinEdit>().First().Value = -6;
            Assert.Equal("Muted", mixer.GetPropertyValue("Direct Output 1 Muted"));
            Assert.Equal(-6m, mixer.GetPropertyValue("Direct Output 1 Level(dB)"));

            dialog.Close();
            foreach (string[] edit in new[] { new[] { "Index By", "Channel" }, new[] { "Channel", "Channel 2" } })
                System.ComponentModel.TypeDescriptor.GetProperties(mixer)[edit[0]].SetValue(mixer, edit[1]);
            Assert.Equal("2", mixer.GetPropertyValue("Input Identifier"));
        }

        /// <summary>A 32x24 matrix's control dialog: its crosspoints and the output levels above them follow the horizontal bar when it jumps two columns at once.</summary>
        [Fact]
        public void MatrixGridsFollowTheBarAcrossSeveralColumns()
        {
            FormMain main = Main();
            XMdiTabPageDocument before = main.ActiveDesignView.Doc;
            Invoke(main, "iNew_ItemClick", null, null);
            ControlDesignView view = main.ActiveDesignView;
            CModuleProto proto = CModuleProtoLib.Clone(EnumModuleType.Mixer_Matrix);
            proto.nIn = 32;
            proto.nOut = 24;
            CModule matrix = new CModule(proto);
            Assert.True(view.AddModule(matrix, new PointF(100, 100)));
            view.DoDoubleClick(new CInputEventArgs(), matrix.Node);
            FormMatrix dialog = (FormMatrix)matrix.ControlDlg;
            ScrollBar bar = Data.Field<ScrollBar>(dialog, "hScrollBar1");
            bar.Value = 2 * dialog.CalcDefaultColumnWidth();     // two columns in one step
            foreach (string grid in new[] { "gridMain", "gridLevelOuts" })
                Assert.Equal(bar.Value, Data.Field<Control>(dialog, grid).Controls.OfType<DataGridView>().First().HorizontalScrollingOffset);
            dialog.Close();
            using (Timer discard = Tests.Online.Online.PressOnDialogs("No"))
                main.TabbedMdiManager.Close(view.Doc);
            main.TabbedMdiManager.Activate(before);
        }

        /// <summary>
        /// A changed design closed with Yes to saving stays open with its edits when its Save As is
        /// cancelled (Close All, as on exit, then reports it kept) and when it fails to compile.
        /// </summary>
        [Fact]
        public void ChangedDesignStaysOpenWhenItsSaveOnCloseFails()
        {
            FormMain main = Main();
            XMdiTabPageDocument before = main.ActiveDesignView.Doc;
            Invoke(main, "iNew_ItemClick", null, null);
            ControlDesignView view = main.ActiveDesignView;
            Assert.True(view.AddModule(new CModule(EnumModuleType.Control_Level), new PointF(50, 50)));
            Func<bool>[] yesThenCancel = {
                () => Tests.Online.Online.Press(Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible), "Yes"),
                () => Tests.Online.Online.Press(Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Controls.OfType<Button>().Any(b => b.Text == "Save")), "Cancel") };
            Tests.Online.Online.RunModal(() => main.TabbedMdiManager.Close(view.Doc), 10000, yesThenCancel);
            Assert.Contains(main.TabbedMdiManager.Documents, d => d.diagram.DesignView == view);
            bool closedAll = true;
            Tests.Online.Online.RunModal(() => closedAll = (bool)typeof(FormMain).GetMethod("CloseAllDoc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { false }), 10000, yesThenCancel);
            Assert.False(closedAll);

            view.FilePath = Path.Combine(Path.GetTempPath(), "galrelor-too-big.dmd");
            for (int i = 0; CDesignCompile.CalcModulesCost(view).Sum(c => c.Mips) <= 100; i++)
                Assert.True(view.AddModule(new CModule(EnumModuleType.Mixer_Matrix), new PointF(50 + 150 * i, 300)));
            using (Timer yes = Tests.Online.Online.PressOnDialogs("Yes"))
                main.TabbedMdiManager.Close(view.Doc);
            Assert.Contains(main.TabbedMdiManager.Documents, d => d.diagram.DesignView == view);
            Assert.True(view.IsDocumentChanged);
            using (Timer discard = Tests.Online.Online.PressOnDialogs("No"))
                main.TabbedMdiManager.Close(view.Doc);
            main.TabbedMdiManager.Activate(before);
        }

        static void Invoke(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// A noise gate's dialog, opened by a double click and minimised, shows small on the sheet; its
        /// right click opens Restore/Close; the saved design opens with it there, and Restore brings
        /// back the full dialog.
        /// </summary>
        [Fact]
        public void MinimisedNoiseGateDialogStaysOnTheSheet()
        {
            FormMain main = Main();
            XMdiTabPageDocument before = main.ActiveDesignView.Doc;
            Invoke(main, "iNew_ItemClick", null, null);
            ControlDesignView view = main.ActiveDesignView;
            CModule gate = new CModule(EnumModuleType.Dynamic_Noise_Gate);
            Assert.True(view.AddModule(gate, new PointF(100, 100)));
            view.DoDoubleClick(new CInputEventArgs(), gate.Node);
            FormBaseCtrlDlg dialog = gate.ControlDlg;
            Size full = dialog.Size;
            dialog.Location = view.PointToScreen(new Point(200, 250));
            Invoke(dialog, "WndProc", Message.Create(dialog.Handle, 0x112, (IntPtr)0xF020, IntPtr.Zero));   // the minimise button
            Assert.Same(view, dialog.Parent);
            Assert.Equal(new Point(200, 250), dialog.Location);
            Assert.True(dialog.Visible && dialog.Width < full.Width && gate.HasEmbedForm);

            using (Timer reload = Tests.Online.Online.PressOnDialogs("Yes"))
                Open(SaveToFile(view));
            ControlDesignView opened = Main().ActiveDesignView;
            CModule openedGate = opened.FindModule(EnumModuleType.Dynamic_Noise_Gate)[0];
            Assert.Same(opened, openedGate.ControlDlg.Parent);
            Assert.Equal(gate.PointFOnView, openedGate.PointFOnView);

            DevExpress.XtraBars.PopupMenu popup = Data.Field<DevExpress.XtraBars.PopupMenu>(main, "popupMiniWindow");
            bool shown = false;
            popup.Popup += (s, e) => shown = true;
            Invoke(openedGate.ControlDlg, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            popup.HidePopup();
            Assert.True(shown);
            Data.Field<DevExpress.XtraBars.BarButtonItem>(main, "iMiniRestore").PerformClick();
            Assert.True(openedGate.ControlDlg.TopLevel && openedGate.ControlDlg.Visible && !openedGate.HasEmbedForm);
            Assert.Equal(full, openedGate.ControlDlg.Size);
            openedGate.ControlDlg.Close();
            main.TabbedMdiManager.Close(opened.Doc);
            main.TabbedMdiManager.Activate(before);
        }

        static bool Shows(DevExpress.XtraBars.PopupMenu popup, Action action)
        {
            bool shown = false;
            EventHandler opened = (s, e) => shown = true;
            popup.Popup += opened;
            action();
            popup.Popup -= opened;
            popup.HidePopup();
            return shown;
        }

        static void RightClick(Control control, Point at)
        {
            Invoke(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0));
            Invoke(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0));
        }

        /// <summary>A right click on a device box of the network map opens the device's menu; on the background, the map's menu.</summary>
        [Fact]
        public void NetworkMapRightClickOpensItsPopups()
        {
            FormMain main = Main();
            main.DevicesView.OnDeviceChanged(new DeviceChangedArgs { ChangedType = EnumChangedType.DeviceAdded, DeviceRec = new CDeviceRec { DeviceID = "map-test" } });
            CObject box = main.DevicesView.Document.DefaultLayer.Last();
            Point onBox = main.DevicesView.ConvertDocToView(box.Center);
            Assert.True(Shows(main.popupDeviceNode, () => RightClick(main.DevicesView, onBox)));
            Assert.Equal("map-test", main.popupDeviceNode.ItemLinks[0].Item.Tag);
            Assert.True(Shows(main.popupDeviceBackground, () => RightClick(main.DevicesView, new Point(onBox.X, onBox.Y + 200))));
            main.DevicesView.OnDeviceChanged(new DeviceChangedArgs { ChangedType = EnumChangedType.DeviceRemoved, DeviceRec = new CDeviceRec { DeviceID = "map-test" } });
        }

        /// <summary>Insert ▸ Controls ▸ CPE8000, then a click on the sheet, places a CPE8000 wall panel.</summary>
        [Fact]
        public void CPE8000InsertedFromTheMenuIsPlaced()
        {
            ControlDesignView view = Main().ActiveDesignView;
            DevExpress.XtraBars.BarButtonItem item = Data.Field<DevExpress.XtraBars.BarButtonItem>(s_Main, "iCPE8000");
            Assert.Contains(Data.Field<DevExpress.XtraBars.BarSubItem>(s_Main, "mControls").ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>(), l => l.Item == item);
            int placed = view.FindModule(EnumModuleType.CPE8000).Length;
            using (Timer ok = Tests.Online.Online.PressOnDialogs("OK"))
            {
                item.PerformClick();
                Invoke(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 500, 300, 0));
            }
            Assert.Equal(placed + 1, view.FindModule(EnumModuleType.CPE8000).Length);
        }

        static Form ControlDialog(ControlDesignView view, CModule module)
        {
            view.DoDoubleClick(new CInputEventArgs(), module.Node);
            return module.ControlDlg;
        }

        /// <summary>
        /// A GPIO volume bound in its dialog to a level's channel 2 and a CP8000 row to its channel 1:
        /// the saved design opens with both dialogs showing the level, and both channels in use.
        /// </summary>
        [Fact]
        public void VolumeBindingsAreKeptBySaveAndOpen()
        {
            FormMain main = Main();
            XMdiTabPageDocument before = main.ActiveDesignView.Doc;
            CModule level = LevelOnANewSheet(main, new PointF(100, 100));
            ControlDesignView view = main.ActiveDesignView;
            CModule gpio = new CModule(EnumModuleType.GPIO_Volume), cp = new CModule(EnumModuleType.CP8000);
            Assert.True(view.AddModule(gpio, new PointF(300, 100)) && view.AddModule(cp, new PointF(500, 100)));
            Form dialog = ControlDialog(view, gpio);
            Data.Field<LookUpEdit>(dialog, "lookUpModule").EditValue = level;
            Data.Field<ComboBoxEdit>(dialog, "comboChannel").SelectedIndex = 1;
            dialog.Close();
            dialog = ControlDialog(view, cp);
            Data.Field<LookUpEdit[]>(dialog, "LookUpModules")[0].EditValue = level;
            dialog.Close();

            string path = SaveToFile(view);
            main.TabbedMdiManager.Close(view.Doc);
            Open(path);
            ControlDesignView opened = Main().ActiveDesignView;
            CModule openedLevel = opened.FindModuleById(level.ID);
            Assert.Same(openedLevel, Data.Field<LookUpEdit>(ControlDialog(opened, opened.FindModuleById(gpio.ID)), "lookUpModule").EditValue);
            Assert.Same(openedLevel, Data.Field<LookUpEdit[]>(ControlDialog(opened, opened.FindModuleById(cp.ID)), "LookUpModules")[0].EditValue);
            short[] channels = (short[])openedLevel.GetModuleLevels()[1];
            Assert.Equal(new object[] { gpio.ID, cp.ID }, new[] { channels[1], channels[0] }.Select(c => opened.GetPeripheralModuleWhichUsingChannel(level.ID, c, 0)?[1]));
            main.TabbedMdiManager.Close(opened.Doc);
            main.TabbedMdiManager.Activate(before);
        }

        /// <summary>
        /// The signal path of the selected level-to-mute link stops at the muted channel, and goes
        /// on to the delay once the channel is unmuted and the path traced again.
        /// </summary>
        [Fact]
        public void SignalPathStopsAtAMutedChannel()
        {
            ControlDesignView view = NewDesign();
            List<CLink> links = view.GetAllLinks();
            CLink toMute = links.First(l => ((CModuleNode)l.ToNode).Module.ModuleProto.ModuleType == EnumModuleType.Control_Mute);
            CLink toDelay = links.First(l => l != toMute);
            view.Selection.Select(toMute);
            view.CurrentLinkChanged();
            Assert.NotNull(toMute.HighlightPen);
            Assert.Null(toDelay.HighlightPen);

            Data.Field<Bools>(((CModuleNode)toMute.ToNode).Module.CoreData, "Muted")[0] = false;
            view.UpdateLinkSignal();
            Assert.NotNull(toDelay.HighlightPen);
        }

        [Fact]
        public void DamagedDesignFileIsRefused()
        {
            byte[] file = File.ReadAllBytes(SaveToFile(NewDesign()));
            int tabs = Main().TabbedMdiManager.Documents.Count;

            byte[] trailer = (byte[])file.Clone();
            trailer[trailer.Length - 1] ^= 0xFF;                               // the file's CRC no longer matches
            byte[] design = (byte[])file.Clone();
            design[16 + 20] ^= 0xFF;                                           // the design's own CRC no longer matches
            Array.Copy(BitConverter.GetBytes(CRC(design)), 0, design, design.Length - 4, 4);
            byte[] size = (byte[])file.Clone();
            Array.Copy(BitConverter.GetBytes(file.Length), 0, size, 16, 4);   // the design claims more than the file holds
            Array.Copy(BitConverter.GetBytes(CRC(size)), 0, size, size.Length - 4, 4);

            foreach (byte[] data in new[] { trailer, design, size })
            {
                string path = Path.Combine(Path.GetTempPath(), "galrelor-bad-" + Guid.NewGuid().ToString("N") + ".dmd");
                File.WriteAllBytes(path, data);
                List<string> shown = MessageBoxes.Answer(() => Open(path));
                Assert.Contains(shown, s => s.Contains("Invalid file!"));
            }
            Assert.Equal(tabs, Main().TabbedMdiManager.Documents.Count);

            // a design from the device that fails to load leaves no loading state behind
            MessageBoxes.Answer(() => Assert.False(CDesignLoad.LoadDesign(new ControlDesignView(), design, 16)));
            Assert.False(FormMain.IsLoadingDesign || CViewGlobalVars.gIsLoadingDesign);
        }

        static uint CRC(byte[] file)
        {
            return RENRITIA.Utils.CRC.CRC32Mcu(file, 0, file.Length - 4);
        }

        [Fact]
        public void CompileReportsTheDesignsCost()
        {
            ControlDesignView view = NewDesign();
            CDesignCompile.CompileView(view, true);
            double mips = view.GetModules().Sum(m => new CCost(m).Mips);
            Assert.Equal(CompileState.Success, view.CompileResult.State);
            Assert.Contains("MIPS " + mips.ToString("0.0") + "%", view.CompileResult.Description);
            Assert.Contains("3 modules, 2 links, 1 presets", view.CompileResult.Description);
        }

        /// <summary>Options ▸ "Ports Align to Top/Left", then OK: the open design's ports move to the top of their side or back to its middle, and the links follow.</summary>
        [Fact]
        public void PortsAlignTopLeftOptionLaysThePortsOut()
        {
            ControlDesignView view = Main().ActiveDesignView;
            CModule level = new CModule(EnumModuleType.Control_Level);
            CModule delay = new CModule(EnumModuleType.Module_Delay);
            Assert.True(view.AddModule(level, new PointF(100, 450)));
            Assert.True(view.AddModule(delay, new PointF(300, 450)));
            CLink link = Link(view, level, delay);
            bool aligned = COptions.Current.PortsAlignTopLeft;
            foreach (bool align in new[] { !aligned, aligned })
            {
                using (FormOptions options = new FormOptions())
                {
                    Data.Field<DevExpress.XtraEditors.CheckEdit>(options, "checkPortsAlignTopLeft").Checked = align;
                    typeof(FormOptions).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(options, new object[] { null, EventArgs.Empty });
                }
                UnitNodePort port = delay.Node.LeftPorts[0];
                Assert.Equal(delay.Node.IconTop + (align ? UnitNode.PortSpacing / 2 : delay.Node.IconHeight / 2), port.Center.Y, 3);
                Assert.Equal(port.GetToLinkPoint(link), link.GetPoint(link.PointsCount - 1));
            }
        }

        [Fact]
        public void PresetRecalledOfflineRestoresTheMaskedValues()
        {
            ControlDesignView view = Main().ActiveDesignView;
            CModule level = new CModule(EnumModuleType.Control_Level);
            Assert.True(view.AddModule(level, new PointF(100, 300)));
            CPresetRec preset = AddLevelPreset(view, level);

            Decimals levels = Data.Field<Decimals>(level.CoreData, "Level_dB");
            levels[0] = 0;
            levels[1] = 0;
            UtilPreset.RecallPresetCore(preset);

            Assert.Equal(-20m, levels[0]);
            Assert.Equal(0m, levels[1]);
        }

        /// <summary>File ▸ New, and a level put on the new (active) sheet at a point.</summary>
        static CModule LevelOnANewSheet(FormMain main, PointF at)
        {
            typeof(FormMain).GetMethod("iNew_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, null });
            CModule level = new CModule(EnumModuleType.Control_Level);
            Assert.True(main.ActiveDesignView.AddModule(level, at));
            return level;
        }

        /// <summary>
        /// A level picked on a new sheet shows its font on the format bar; Bold there makes its label
        /// bold, and the saved design opens with the label still bold.
        /// </summary>
        [Fact]
        public void BoldOnTheFormatBarIsKeptBySaveAndOpen()
        {
            FormMain main = Main();
            XMdiTabPageDocument before = main.ActiveDesignView.Doc;
            CModule level = LevelOnANewSheet(main, new PointF(100, 100));
            ControlDesignView view = main.ActiveDesignView;
            view.Selection.Select(level.Node);
            Assert.Equal(level.Node.Label.Font.Name, main.iFont.EditValue);
            Assert.Equal(level.Node.Label.Font.Size, main.iFontSize.EditValue);

            main.iBold.PerformClick();
            Assert.True(level.Node.Label.Bold);
            using (Timer reload = Tests.Online.Online.PressOnDialogs("Yes"))
                Open(SaveToFile(view));
            ControlDesignView opened = Main().ActiveDesignView;
            Assert.NotSame(view, opened);
            Assert.True(opened.FindModuleById(level.ID).Node.Label.Bold);
            main.TabbedMdiManager.Close(opened.Doc);
            main.TabbedMdiManager.Activate(before);
        }

        /// <summary>With Layout ▸ Snap to Grid on (as the window starts), a level dragged 14 px right and 3 px down lands on the nearest grid point.</summary>
        [Fact]
        public void DraggedModuleLandsOnTheGridWithSnapOn()
        {
            FormMain main = Main();
            XMdiTabPageDocument before = main.ActiveDesignView.Doc;
            CModule level = LevelOnANewSheet(main, new PointF(400, 300));
            ControlDesignView view = main.ActiveDesignView;
            PointF start = level.Node.Location;
            Assert.True(main.iSnapToGrid.Checked);

            Point from = view.ConvertDocToView(level.Node.Icon.Center);
            foreach (var e in new[] { Tuple.Create("OnMouseDown", 0, 0), Tuple.Create("OnMouseMove", 4, 0), Tuple.Create("OnMouseMove", 14, 3), Tuple.Create("OnMouseUp", 14, 3) })
                typeof(Control).GetMethod(e.Item1, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, from.X + e.Item2, from.Y + e.Item3, 0) });
            Assert.Equal(view.Grid.FindNearestGridPoint(new PointF(start.X + 14, start.Y + 3)), level.Node.Location);
            using (Timer discard = Tests.Online.Online.PressOnDialogs("No"))
                main.TabbedMdiManager.Close(view.Doc);
            main.TabbedMdiManager.Activate(before);
        }
    }

    /// <summary>The module data classes are internal to the designer: their fields are reached by name.</summary>
    static class Data
    {
        public static T Field<T>(object owner, string name)
        {
            FieldInfo f = owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            return (T)(f != null ? f.GetValue(owner) : owner.GetType().GetProperty(name).GetValue(owner));
        }

        public static void Set(object owner, string name, object value)
        {
            owner.GetType().GetProperty(name).SetValue(owner, value);
        }
    }

    /// <summary>Answers the message boxes an action shows (Mono's MessageBox is a form) and returns their texts.</summary>
    static class MessageBoxes
    {
        public static List<string> Answer(Action action)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName.Contains("MessageBox"));
                    if (box == null) return;
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(text != null ? (string)text.GetValue(box) : box.Text);
                    box.DialogResult = DialogResult.OK;
                    box.Close();
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Microsoft.Win32;
using RENRITIA.JALLAZO;
using Xunit;
using static Tests.Online.Online;

namespace Tests.Stubs
{
    /// <summary>
    /// The JALLAZO window's jobs that rest on its editors, lists, bars and grids: a Dante module's
    /// channels ticked in its parameters dialog, the GPIO volume's module list, the command string's
    /// sequence row, the zoom box on the bar, the default and factory layouts, the preset manager's
    /// module rows, the window's editors left to the finalizer, a noise gate's float spin boxes, and
    /// text typed into the bar's zoom and size boxes.
    /// </summary>
    public class EditorJobsTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        readonly Timer answerer = PressOnDialogs("JALLAZO");
        FormMain form;

        public void Dispose()
        {
            answerer.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                f.Dispose();
            form?.Dispose();
        }

        static object Field(object owner, string name)
        {
            Type type = owner.GetType();
            while (type.GetField(name, Any) == null)
                type = type.BaseType;
            return type.GetField(name, Any).GetValue(owner);
        }

        ControlDesignView OpenWindow()
        {
            form = OpenJallazoWindow();
            form.Show();
            // The window asks for the designer once, 1 s after it loads.
            PumpUntil(() => form.ActiveDesignView != null && !((Timer)Field(form, "_ChooseDesignerTimer")).Enabled, 20000);
            return form.ActiveDesignView;
        }

        static CModule Insert(ControlDesignView view, EnumModuleType type, float x)
        {
            Assert.True(view.InsertModule(type, CModuleProtoLib.Clone(type).nPara, new PointF(x, 100)));
            return view.GetModules().Last();
        }

        [Fact]
        public void DanteChannelsTickedInItsDialogAreTheInsertedModulesChannels()
        {
            ControlDesignView view = OpenWindow();
            RunModal(() => view.InsertModule(EnumModuleType.Dante_In, null, new PointF(100, 100)), 20000, () =>
            {
                FormDanteInPara dialog = Open<FormDanteInPara>();
                if (dialog == null)
                    return false;
                // As clicks tick them: through the list box itself.
                CheckedListBox channels = (CheckedListBox)Field(dialog, "listBoxChannels");
                for (int i = 0; i < channels.Items.Count; i++)
                    channels.SetItemChecked(i, i == 0 || i == 2 || i == 4);
                return true;
            }, () => ((Label)Field(Open<FormDanteInPara>(), "labelCount")).Text == "3 Channels selected"
                && Press(Open<FormDanteInPara>(), "OK"));

            CModule dante = view.FindModule(EnumModuleType.Dante_In).Single();
            Assert.Equal(new[] { 1, 3, 5 }, ((DataDante)dante.CoreData).ChannelNumbers);
        }

        [Fact]
        public void GpioVolumeListsTheLevelModulesByTheirText()
        {
            ControlDesignView view = OpenWindow();
            CModule level = Insert(view, EnumModuleType.Control_Level, 0);
            CModule gpio = Insert(view, EnumModuleType.GPIO_Volume, 300);
            ((CModuleNode)gpio.Node).ShowControlDlg();
            ComboBox list = (ComboBox)((Control)Field(gpio.ControlDlg, "lookUpModule")).Controls.OfType<ComboBox>().Single();
            Assert.Equal(level.Node.Text, list.GetItemText(list.Items[0]));
        }

        [Fact]
        public void ConnectionSequenceRowOpensTheSequenceEditor()
        {
            ControlDesignView view = OpenWindow();
            CModule command = Insert(view, EnumModuleType.CommandStringExtend, 0);
            view.Selection.Select(command.Node);
            // The connection's rows show for a network destination.
            TypeDescriptor.GetProperties(command)["Destination"].SetValue(command, DataCommandExtend.EnumDestination.Network);
            PropertyGrid grid = ((Control)Field(form, "propertyGrid")).Controls.OfType<PropertyGrid>().Single();
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null)
                root = root.Parent;
            GridItem row = root.GridItems.Cast<GridItem>().Single(g => g.Label == "Connection Sequence");
            UITypeEditor editor = (UITypeEditor)row.PropertyDescriptor.GetEditor(typeof(UITypeEditor));
            Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle((ITypeDescriptorContext)row));
            RunModal(() => editor.EditValue((ITypeDescriptorContext)row, (IServiceProvider)row, row.Value), 20000,
                () => Press(Open<FormCommandExtend_Seq>(), "Cancel"));
        }

        /// <summary>The item of the window's bar that hosts the zoom box.</summary>
        ToolStripControlHost ZoomHost()
        {
            BarEditItem zoom = form.tComboZoom;
            Control editor = zoom.GetEditor(zoom.Links[0]);
            return ((ToolStrip)editor.Parent).Items.OfType<ToolStripControlHost>().Single(h => h.Control == editor);
        }

        [Fact]
        public void ZoomBoxOnTheBarKeepsItsWidth()
        {
            OpenWindow();
            ToolStripControlHost host = ZoomHost();
            Assert.Equal(70, host.Width);
            Assert.Equal(70, host.Control.Width);
        }

        [Fact]
        public void ABarEditorIsNotDisposedByItsHostsFinalizer()
        {
            OpenWindow();
            ToolStripControlHost host = ZoomHost();
            // What the finalizer thread runs for a host that nothing disposed.
            System.Threading.Thread finalizer = new System.Threading.Thread(() =>
                typeof(ToolStripItem).GetMethod("Dispose", Any, null, new[] { typeof(bool) }, null).Invoke(host, new object[] { false }));
            finalizer.Start();
            finalizer.Join();
            Assert.False(host.Control.IsDisposed);
        }

        [Fact]
        public void NoiseGateDialogOpenedAndClosedKeepsItsAttackTime()
        {
            ControlDesignView view = OpenWindow();
            CModule gate = Insert(view, EnumModuleType.Dynamic_Noise_Gate, 0);
            view.DoDoubleClick(new global::Node.CInputEventArgs(), gate.Node);
            Assert.Equal("0.5", ((Control)Field(gate.ControlDlg, "spinAttackTime")).Text);
            typeof(Control).GetMethod("OnKeyDown", Any).Invoke(gate.ControlDlg, new object[] { new KeyEventArgs(Keys.Escape) });
            Assert.Equal(0.5m, ((DataNoiseGate)gate.CoreData).Attack_Time_ms);
        }

        /// <summary>Types into the list box of a bar's edit item key by key, as the keyboard does.</summary>
        static ComboBox TypeInto(BarEditItem item, string keys)
        {
            ComboBox box = item.GetEditor(item.Links[0]).Controls.OfType<ComboBox>().Single();
            box.Focus();
            // Mono's ComboBox types into a TextBox of its own; its Text setter would keep the item picked.
            Control text = (Control)typeof(ComboBox).GetField("textbox_ctrl", Any).GetValue(box);
            foreach (char key in keys)
                typeof(Control).GetMethod("WndProc", Any).Invoke(text, new object[] { Message.Create(text.Handle, 0x0102, (IntPtr)key, IntPtr.Zero) });   // WM_CHAR
            return box;
        }

        [Fact]
        public void ZoomTypedInTheBoxAppliesOnceEnterIsPressed()
        {
            ControlDesignView view = OpenWindow();
            ComboBox zoom = TypeInto(form.tComboZoom, "\b\b\b\b125");
            Assert.Equal(1f, view.DocScale);
            typeof(Control).GetMethod("OnKeyDown", Any).Invoke(zoom, new object[] { new KeyEventArgs(Keys.Enter) });
            Assert.Equal(1.25f, view.DocScale);
            Assert.Equal("125%", zoom.Text);
        }

        [Fact]
        public void FontSizeTypedInTheBoxAppliesOnceTheBoxIsLeft()
        {
            ControlDesignView view = OpenWindow();
            CModuleNode level = (CModuleNode)Insert(view, EnumModuleType.Control_Level, 0).Node;
            view.Selection.Select(level);
            float size = level.Appearance.Font.Size;
            TypeInto(form.iFontSize, "\b\b\b\b16");
            Assert.Equal(size, level.Appearance.Font.Size);
            view.Focus();
            Assert.Equal(16f, level.Appearance.Font.Size);
        }

        /// <summary>Runs the job with no bar layout saved by an earlier run; the one saved before is put back.</summary>
        static void WithNoSavedLayout(Action job)
        {
            object saved = SetSavedLayout(null);
            AppSettings.OldLayoutStream = null;
            try
            {
                job();
            }
            finally
            {
                SetSavedLayout(saved);
            }
        }

        /// <summary>Puts a saved bar layout (none for null) where the window keeps it, and gives the one that was there.</summary>
        static object SetSavedLayout(object layout)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(CRegistryHelper.GetVersionSectionName("Layouts")))
            {
                object was = key.GetValue("BarLayout");
                if (layout != null)
                    key.SetValue("BarLayout", layout);
                else
                    key.DeleteValue("BarLayout", false);
                return was;
            }
        }

        [Fact]
        public void DefaultLayoutIsRestoredInASessionThatStartedWithoutASavedOne()
        {
            WithNoSavedLayout(() =>
            {
                OpenWindow();
                Bar format = (Bar)Field(form, "bar1");
                format.Visible = false;
                typeof(FormMain).GetMethod("iRestoreDefaultLayout_ItemClick", Any).Invoke(form, new object[] { null, null });
                Assert.True(format.Visible);
            });
        }

        [Fact]
        public void FactoryModeShowsItsItemWhateverTheLastRunSaved()
        {
            WithNoSavedLayout(() =>
            {
                OpenWindow();
                typeof(FormMain).GetMethod("SaveLoadDockState", Any).Invoke(form, new object[] { true });
                form.Dispose();
                AppSettings.IsFactoryMode = true;
                try
                {
                    OpenWindow();
                }
                finally
                {
                    AppSettings.IsFactoryMode = false;
                }
                Assert.Equal(BarItemVisibility.Always, ((BarItem)Field(form, "iFactoryTest")).Visibility);
            });
        }

        [Fact]
        public void PresetBeingEditedListsItsModulesReadably()
        {
            ControlDesignView view = OpenWindow();
            Insert(view, EnumModuleType.Control_Level, 0);
            Insert(view, EnumModuleType.Control_Mute, 300);
            typeof(FormMain).GetMethod("iPresetManager_ItemClick", Any).Invoke(form, new object[] { null, null });
            FormPresetManager presets = view.PresetManagerForm;
            using (PressOnDialogs("OK"))
                typeof(FormPresetManager).GetMethod("btnNew_Click", Any).Invoke(presets, new object[] { null, EventArgs.Empty });
            typeof(FormPresetManager).GetMethod("btnAddAll_Click", Any).Invoke(presets, new object[] { null, EventArgs.Empty });
            DataGridView rows = ((Control)Field(presets, "gridInclude")).Controls.OfType<DataGridView>().Single();
            PumpUntil(() => rows.RowCount == 2, 5000);

            // The second row is neither focused nor selected: its label shows in the rows' own colours.
            Rectangle label = Rectangle.Inflate(rows.GetCellDisplayRectangle(rows.ColumnCount - 1, 1, false), -3, -3);
            Bitmap drawn = new Bitmap(rows.Width, rows.Height);
            rows.DrawToBitmap(drawn, new Rectangle(Point.Empty, rows.Size));
            float back = drawn.GetPixel(label.Right - 1, label.Top).GetBrightness();
            Assert.Contains(Enumerable.Range(0, label.Width * label.Height),
                i => Math.Abs(drawn.GetPixel(label.X + i % label.Width, label.Y + i / label.Width).GetBrightness() - back) > 0.4f);
        }
    }
}

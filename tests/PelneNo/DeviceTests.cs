using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using PelneNo.Components;
using PelneNo.Dao;
using Xunit;

namespace PelneNo.Tests.PelneNo
{
    /// <summary>
    /// The measuring device through the device stand-in (its memory in a temporary file) and the
    /// program's own Comunication and ChildForm code, from the main window's Comm menu.
    /// </summary>
    public class DeviceTests : IDisposable
    {
        const string EmptyDevice = "MessageBoxForm: BrabeTro: Přístroj neobsahuje žádná data.";

        static T F<T>(object o, string name) { return (T)PelneNoApp.Field(o, name); }

        static void Until(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
                PelneNoApp.Pump(100);
            Assert.True(done());
        }

        static string Device(byte[] memory)
        {
            string path = Path.Combine(Path.GetDirectoryName(PelneNoApp.Storage), "device.mem");
            File.WriteAllBytes(path, memory);
            Environment.SetEnvironmentVariable("BRABETRO_DEVICE_MEMORY", path);
            return path;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("BRABETRO_DEVICE_MEMORY", null);
        }

        static string Dump(TreeListNodes nodes)
        {
            return "[" + string.Join(", ", nodes.Cast<TreeListNode>().Select(n => ((RevizeNode)n.Tag).Entity + " " + n.GetDisplayText(0) + (n.Nodes.Count > 0 ? " " + Dump(n.Nodes) : ""))) + "]";
        }

        static void New(PelneNoApp app, TreeViewControl tree, string item, string control)
        {
            app.Click(item);
            F<SimpleButton>(PelneNoApp.Field(tree, control), "btnOk").PerformClick();
            PelneNoApp.Pump(200);
        }

        [Fact]
        public void TheLinkedDeviceIsShownAndAnEmptyDeviceGivesItsMessageOnAutoReceive()
        {
            Device(new byte[0]);
            using (var app = new PelneNoApp().Start())
            {
                Until(() => F<BarStaticItem>(app.Form, "barRevexItemText").Caption == "Measuring device (stand-in) - 2.0");
                Until(() => app.Dialogs.Contains(EmptyDevice));
                Assert.Empty(app.Form.MdiChildren);

                string info = null;
                app.Answer = f => { info = f.Controls.OfType<LabelControl>().Single().Text; return DialogResult.OK; };
                Until(() => F<BarItem>(app.Form, "barRevexInfo").Enabled);
                app.Click("barRevexInfo");
                Assert.Equal("Přístroj: Measuring device (stand-in)\r\n\r\nVýrobní číslo: 000001\r\n\r\nVerze: 2.0", info);
            }
        }

        /// <summary>Templates, inspector and instrument are chosen, the send warning is answered Yes, and files are not saved at the end.</summary>
        static DialogResult AnswerSend(Form f)
        {
            if (f is PopupEditForm)
                F<SimpleButton>(f, "btnOk").PerformClick();
            else if (f is InputDataForm)
            {
                var instrument = F<MeasuringInstrumentControl>(f, "measuringInstrumentControl1");
                foreach (var field in new[] { "boxType", "boxSerNum" })
                {
                    F<TextEdit>(instrument, field).EditValue = field == "boxType" ? "Revex" : "SN-42";
                    F<TextEdit>(instrument, field).DoValidate();
                }
            }
            return f is PopupEditForm ? f.DialogResult : f.Text == "Odeslání dat" ? DialogResult.Yes
                : f is EngineeringInspectorSelect || f is InputDataForm ? DialogResult.OK : DialogResult.No;
        }

        /// <summary>A new file with a customer › place › equipment and a second customer, all selected, ready to send.</summary>
        static TreeList NewSelectionToSend(PelneNoApp app)
        {
            app.Answer = AnswerSend;
            Until(() => app.Dialogs.Contains(EmptyDevice));
            app.Click("barFileNew");
            var tree = F<TreeViewControl>(app.ActiveChild, "treeViewControl1");
            var list = F<TreeList>(tree, "treeList1");
            New(app, tree, "barNewCustomer", "customerControl1");
            list.FocusedNode = list.Nodes[0];
            New(app, tree, "barNewPlace", "placeControl1");
            list.FocusedNode = list.Nodes[0].Nodes[0];
            New(app, tree, "barNewEquipment", "equipmentControl1");
            list.FocusedNode = list.Nodes[0];
            New(app, tree, "barNewCustomer", "customerControl1");
            app.Click("barEditSelectAll");
            Until(() => F<BarItem>(app.Form, "barCommSendData").Enabled);
            return list;
        }

        [Fact]
        public void ASentSelectionIsReceivedIntoANewFile()
        {
            string memory = Device(new byte[0]);
            using (var app = new PelneNoApp().Start())
            {
                var list = NewSelectionToSend(app);
                string sent = Dump(list.Nodes);
                Assert.Matches(@"^\[Customer \S+ \[Place .+ \[Equipment \S+\]\], Customer \S+\]$", sent);
                foreach (var name in new[] { "Novák", "Svoboda" })
                    BrabeTroDao<EngineeringInspector>.SaveAndFlush(new EngineeringInspector { FirstName = "Jan", SecondName = name, LicenseNumber = name });

                // The second inspector is picked with the mouse, from the dialog's own message loop, and the dialog shows its name.
                string shown = null;
                bool picking = false;
                app.Answer = f =>
                {
                    if (!(f is EngineeringInspectorSelect))
                        return AnswerSend(f);
                    if (!picking)
                    {
                        picking = true;
                        f.BeginInvoke((Action)delegate
                        {
                            var box = F<ComboBoxEdit>(f, "boxEngineeringInspector");
                            PelneNoApp.User(box, new System.Drawing.Rectangle(box.Width - 8, box.Height / 2, 0, 0), "click 1");
                            var items = F<ListBox>(box, "list");
                            PelneNoApp.User(items, items.GetItemRectangle(1), "click 1");
                            shown = PelneNoApp.All(box).OfType<TextBox>().SingleOrDefault(t => t.Visible)?.Text;
                            f.DialogResult = DialogResult.OK;
                        });
                    }
                    return DialogResult.None;
                };
                app.Click("barCommSendData");
                Assert.Contains("MessageBoxForm: Odeslání dat: Odeslání přepíše data v přístroji. Pokračovat?", app.Dialogs);
                Assert.Contains("EngineeringInspectorSelect: Revizní technik", app.Dialogs);
                Assert.Equal("Jan Svoboda", shown);
                Assert.Contains("MessageBoxForm: Odeslání dat: Data byla odeslána do přístroje.", app.Dialogs);
                Assert.NotEqual(0, new FileInfo(memory).Length);

                Until(() => F<BarItem>(app.Form, "barCommReceiveData").Enabled);
                app.Click("barCommReceiveData");
                Assert.Equal(2, app.Form.MdiChildren.Length);
                Assert.Equal(sent, Dump(F<TreeList>(F<TreeViewControl>(app.ActiveChild, "treeViewControl1"), "treeList1").Nodes));
                Assert.Equal("Revex", MeasuringInstrumentDao.FindBySerial("SN-42", false).Type);
            }
        }

        [Fact]
        public void TheF6KeySendsTheSelectionAsTheMenuItemDoes()
        {
            string memory = Device(new byte[0]);
            using (var deadline = new Timer { Interval = 60000 })
            using (var app = new PelneNoApp().Start())
            {
                var list = NewSelectionToSend(app);
                // A send that never returns fails the test instead of holding the run.
                deadline.Tick += delegate { deadline.Stop(); throw new TimeoutException("F6 did not return"); };
                deadline.Start();
                // The user clicks into the tree, below its nodes, and presses the key.
                PelneNoApp.User(list, list.ClientRectangle, "click 1 key F6");
                Until(() => app.Dialogs.Contains("MessageBoxForm: Odeslání dat: Data byla odeslána do přístroje."));
                Assert.NotEqual(0, new FileInfo(memory).Length);
            }
        }

        [Fact]
        public void TheF6KeySendsRightAfterAMainMenuDropDownWasClosed()
        {
            Device(new byte[0]);
            using (var app = new PelneNoApp().Start())
            {
                NewSelectionToSend(app);
                var menu = app.Form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Přístroj");
                // The test's message pump hands no key to a drop-down, so the second click closes it, as Escape does.
                PelneNoApp.User(app.Form.MainMenuStrip, menu.Bounds, "click 1");
                PelneNoApp.User(app.Form.MainMenuStrip, menu.Bounds, "click 1");
                Assert.False(menu.DropDown.Visible);
                PelneNoApp.User(app.Form.MainMenuStrip, menu.Bounds, "key F6");
                Until(() => app.Dialogs.Contains("MessageBoxForm: Odeslání dat: Data byla odeslána do přístroje."));
            }
        }

        [Fact]
        public void CommAbortStopsAReceive()
        {
            Device(Enumerable.Repeat((byte)0x20, 640000).ToArray());
            using (var abort = new Timer { Interval = 50 })
            using (var app = new PelneNoApp().Start())
            {
                var item = F<BarItem>(app.Form, "barCommAbort");
                abort.Tick += delegate { if (item.Enabled) item.PerformClick(); };
                abort.Start();
                Until(() => app.Dialogs.Contains("MessageBoxForm: BrabeTro: Přenos dat byl přerušen."));
                Assert.Empty(app.Form.MdiChildren);
            }
        }
    }
}

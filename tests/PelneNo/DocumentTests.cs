using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using PelneNo.Components;
using Xunit;

namespace PelneNo.Tests.PelneNo
{
    using Dao = global::PelneNo.Dao;

    /// <summary>
    /// Each test starts from a first run with an empty device, and leaves no files of its session
    /// to be reopened by the next start.
    /// </summary>
    public class DocumentTests : IDisposable
    {
        static T F<T>(object o, string name) { return (T)PelneNoApp.Field(o, name); }

        static PelneNoApp Start() { return PelneNoApp.StartEmpty(); }

        public void Dispose() { PelneNoApp.Forget(); }

        static TreeList Tree(ChildForm child) { return F<TreeList>(F<TreeViewControl>(child, "treeViewControl1"), "treeList1"); }
        static T Pane<T>(ChildForm child, string name) { return F<T>(F<TreeViewControl>(child, "treeViewControl1"), name); }

        static void Focus(TreeList list, TreeListNode node)
        {
            list.FocusedNode = node;
            list.Selection.Set(node);
            PelneNoApp.Pump(100);
        }

        /// <summary>Types a value into an editor and leaves it, as a user tabbing on would.</summary>
        static void Type(BaseEdit edit, object value)
        {
            edit.EditValue = value;
            edit.DoValidate();
            Raise(edit, "OnLeave", EventArgs.Empty);
        }

        /// <summary>Raises a control's event (OnKeyDown, OnLeave, ...) as the user's input would.</summary>
        static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        static void Key(Control control, Keys keys)
        {
            Raise(control, "OnKeyDown", new KeyEventArgs(keys));
            PelneNoApp.Pump(200);
        }

        /// <summary>The editor of a detail pane bound to the given member.</summary>
        static BaseEdit Editor(Control pane, string member)
        {
            return PelneNoApp.All(pane).OfType<BaseEdit>().First(e => e.DataBindings.Count > 0 && e.DataBindings[0].BindingMemberInfo.BindingField == member);
        }

        /// <summary>Drops the tree's selection onto a node, as a mouse drag does (key state 8 = Ctrl held).</summary>
        static void Drop(TreeList list, TreeListNode target, int keyState)
        {
            list.MakeNodeVisible(target);
            int y = Enumerable.Range(0, list.Height).First(i => list.CalcHitInfo(new System.Drawing.Point(40, i)).Node == target);
            System.Drawing.Point at = list.PointToScreen(new System.Drawing.Point(40, y));
            var e = new DragEventArgs(new DataObject(list.Selection), keyState, at.X, at.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
            Raise(list, "OnDragEnter", e);
            Raise(list, "OnDragDrop", e);
            PelneNoApp.Pump(200);
        }

        static void Ok(object pane)
        {
            F<SimpleButton>(pane, "btnOk").PerformClick();
            PelneNoApp.Pump(200);
        }

        /// <summary>Types the path into an open or save dialog and confirms it.</summary>
        static DialogResult AnswerFile(Form f, string file)
        {
            return PelneNoApp.TypeFileName(f, file) ? f.DialogResult : DialogResult.Cancel;
        }

        /// <summary>An answer that fails cancels its dialog, so the test goes on to fail instead of waiting.</summary>
        static Func<Form, DialogResult> Safe(Func<Form, DialogResult> answer)
        {
            return f =>
            {
                try { return answer(f); }
                catch (Exception e) { Console.WriteLine(e); return DialogResult.Cancel; }
            };
        }

        static DialogResult ChooseOk(Form f)
        {
            if (!(f is PopupEditForm)) return DialogResult.Cancel;
            F<SimpleButton>(f, "btnOk").PerformClick();
            return f.DialogResult;
        }

        /// <summary>A new file with customer Z0001 › place › equipment › measurement, built through the menus.</summary>
        static ChildForm NewFileWithData(PelneNoApp app)
        {
            app.Click("barFileNew");
            var child = app.ActiveChild;
            var list = Tree(child);
            app.Click("barNewCustomer");
            Ok(Pane<CustomerControl>(child, "customerControl1"));
            Focus(list, list.Nodes[0]);
            app.Click("barNewPlace");
            Ok(Pane<PlaceControl>(child, "placeControl1"));
            Focus(list, list.Nodes[0].Nodes[0]);
            app.Answer = ChooseOk;
            app.Click("barNewEquipment");
            app.Answer = f => DialogResult.Cancel;
            Ok(Pane<EquipmentControl>(child, "equipmentControl1"));
            Focus(list, list.Nodes[0].Nodes[0].Nodes[0]);
            app.Click("barNewMeasurement");
            Ok(Pane<MeasurementControl>(child, "measurementControl1"));
            return child;
        }

        /// <summary>Whether the screen shows a red error mark in the field or just beside it.</summary>
        static bool Marked(Control field)
        {
            var r = field.RectangleToScreen(field.ClientRectangle);
            r.Width += 16;
            using (var shot = new System.Drawing.Bitmap(r.Width, r.Height))
            {
                using (var g = System.Drawing.Graphics.FromImage(shot))
                    g.CopyFromScreen(r.Location, System.Drawing.Point.Empty, r.Size);
                return Enumerable.Range(0, r.Width * r.Height).Select(i => shot.GetPixel(i % r.Width, i / r.Width)).Any(c => c.R > 150 && c.G < 100 && c.B < 100);
            }
        }

        static string Dump(TreeList list)
        {
            var s = new System.Text.StringBuilder();
            Action<TreeListNodes, string> walk = null;
            walk = (nodes, indent) => { foreach (TreeListNode n in nodes) { s.Append(indent + n.GetDisplayText(0) + "\n"); walk(n.Nodes, indent + "  "); } };
            walk(list.Nodes, "");
            return s.ToString();
        }

        static Dao.Customer LoadCustomer(TreeListNode node)
        {
            Dao.NHibernateHelper.OpenSession();
            return Dao.CustomerDao.Load(RevizeNode.Parse(node.Tag).Uid);
        }

        static long Customers()
        {
            Dao.NHibernateHelper.OpenSession();
            long n = Dao.NHibernateHelper.Session.CreateQuery("select count(*) from Customer").UniqueResult<long>();
            Dao.NHibernateHelper.CloseSession();
            return n;
        }

        static ToolStripMenuItem Menu(PelneNoApp app, string text)
        {
            return app.Form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
        }

        /// <summary>Picks a main menu item with the mouse.</summary>
        static void MenuItem(PelneNoApp app, string menu, string item)
        {
            var m = Menu(app, menu);
            PelneNoApp.User(app.Form.MainMenuStrip, m.Bounds, "click 1");
            PelneNoApp.User(m.DropDown, m.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == item).Bounds, "click 1");
        }

        [Fact]
        public void NewFileSavedAndReopenedHoldsTheSameData()
        {
            using (var app = Start())
            {
                var child = NewFileWithData(app);
                var list = Tree(child);
                // The customer's firm is typed into its pane and saved with OK.
                Focus(list, list.Nodes[0]);
                var pane = Pane<CustomerControl>(child, "customerControl1");
                Type(F<TextEdit>(pane, "textEditId"), "Z0007");
                // A typed "q" is a letter, not F2 (both are code 113).
                var firm = Editor(pane, "Firm");
                PelneNoApp.User(firm, firm.ClientRectangle, "click 1");
                PelneNoApp.KeyInMessageLoop("a q u a");
                var ok = F<SimpleButton>(pane, "btnOk");
                PelneNoApp.User(ok, ok.ClientRectangle, "click 1");
                // The equipment's Id and note are typed into its pane and saved with OK.
                Focus(list, list.Nodes[0].Nodes[0].Nodes[0]);
                var equipmentPane = Pane<EquipmentControl>(child, "equipmentControl1");
                Type(F<TextEdit>(equipmentPane, "textEditId"), "000777");
                Type(Editor(equipmentPane, "Note"), "vadná zástrčka");
                Ok(equipmentPane);
                // The measurement gets a public supplier.
                var supplier = new Dao.Supplier { Firm = "Elektro", ICO = "1", IsPrivate = false };
                Dao.NHibernateHelper.OpenSession();
                Dao.SupplierDao.SaveAndFlush(supplier);
                Dao.BrabeTroDao<Dao.Measurement>.Load(RevizeNode.Parse(list.Nodes[0].Nodes[0].Nodes[0].Nodes[0].Tag).Uid).Supplier = supplier;
                Dao.NHibernateHelper.Session.Flush();
                Dao.NHibernateHelper.CloseSession();
                Dao.NHibernateHelper.OpenSession();
                DateTime supplierDate = Dao.SupplierDao.Load(supplier.uid).ModifiedDate;
                Dao.NHibernateHelper.CloseSession();
                PelneNoApp.Pump(1000);
                // A note typed into the measurement's pane while its details are shown is saved with OK.
                Focus(list, list.Nodes[0].Nodes[0].Nodes[0].Nodes[0]);
                var measurementPane = Pane<MeasurementControl>(child, "measurementControl1");
                var details = F<DropDownButton>(measurementPane, "dropDownDetails");
                PelneNoApp.User(details, details.ClientRectangle, "click 1");
                var note = F<MemoEdit>(measurementPane, "memoNote");
                PelneNoApp.User(note, note.ClientRectangle, "click 1");
                PelneNoApp.KeyInMessageLoop("o k Tab");
                ok = F<SimpleButton>(measurementPane, "btnOk");
                PelneNoApp.User(ok, ok.ClientRectangle, "click 1");
                // The public supplier, confirmed in the details with OK, is copied; the stored one stays as it was.
                PelneNoApp.User(details, details.ClientRectangle, "click 1");
                var supplierEdit = F<ButtonEdit>(measurementPane, "buttonEditSupplier");
                var editSupplier = supplierEdit.Controls.OfType<Button>().First(b => b.Tag == supplierEdit.Properties.Buttons[0]);
                app.Answer = ChooseOk;
                PelneNoApp.User(editSupplier, editSupplier.ClientRectangle, "click 1");
                app.Answer = f => DialogResult.Cancel;
                PelneNoApp.User(ok, ok.ClientRectangle, "click 1");
                // A file attached to the customer.
                string attached = Path.Combine(PelneNoApp.Storage, "protokol.txt");
                File.WriteAllText(attached, "revize 2026");
                var customer = LoadCustomer(list.Nodes[0]);
                customer.Attachments.Add(Dao.AttachmentDao.CreateFromFile(attached, child.Directory, false));
                Dao.NHibernateHelper.Session.Flush();
                Dao.NHibernateHelper.CloseSession();
                string tree = Dump(list);
                string[] reports = Directory.GetFiles(Path.Combine(child.Directory, "Reports")).Select(Path.GetFileName).OrderBy(n => n).ToArray();

                string file = Path.Combine(PelneNoApp.Storage, "revize.rvz");
                app.Answer = f => AnswerFile(f, file);
                app.Click("barFileSaveAs");
                app.Answer = f => DialogResult.Cancel;
                app.Click("barFileClose");
                Assert.True(child.IsDisposed);

                app.Answer = f => AnswerFile(f, file);
                app.Click("barFileOpen");
                child = app.ActiveChild;
                Assert.Equal("revize", child.Text);
                Assert.Equal(tree, Dump(Tree(child)));
                Assert.Contains("Z0007", tree);
                Assert.Contains("000777", tree);
                Focus(Tree(child), Tree(child).Nodes[0].Nodes[0].Nodes[0]);
                Assert.Equal("vadná zástrčka", Editor(Pane<EquipmentControl>(child, "equipmentControl1"), "Note").EditValue);
                Focus(Tree(child), Tree(child).Nodes[0].Nodes[0].Nodes[0].Nodes[0]);
                Assert.Equal("ok", F<MemoEdit>(Pane<MeasurementControl>(child, "measurementControl1"), "memoNote").EditValue);
                Dao.NHibernateHelper.OpenSession();
                Assert.Equal(supplierDate, Dao.SupplierDao.Load(supplier.uid).ModifiedDate);
                Assert.True(((Dao.Measurement)((Dao.Equipment)Dao.EquipmentDao.GetAllEquipments()[0]).Measurements[0]).Supplier.IsPrivate);
                Dao.NHibernateHelper.CloseSession();
                Assert.Equal(reports, Directory.GetFiles(Path.Combine(child.Directory, "Reports")).Select(Path.GetFileName).OrderBy(n => n).ToArray());
                customer = LoadCustomer(Tree(child).Nodes[0]);
                Assert.Equal("aqua", customer.Firm);
                var attachment = (Dao.Attachment)customer.Attachments[0];
                Assert.Equal("protokol", attachment.FileName);
                Assert.Equal("revize 2026", File.ReadAllText(child.Directory + attachment.FullPath));
                Dao.NHibernateHelper.CloseSession();
            }
        }

        [Fact]
        public void CloseAsksToSaveAModifiedFileAndRestoreOpensABackupAsAnUnsavedCopy()
        {
            using (var app = Start())
            {
                app.Click("barFileNew");
                app.Click("barNewCustomer");
                Ok(Pane<CustomerControl>(app.ActiveChild, "customerControl1"));
                string file = Path.Combine(PelneNoApp.Storage, "zaloha.rvz");
                app.Answer = f => AnswerFile(f, file);
                app.Click("barFileSaveAs");
                app.Answer = f => DialogResult.OK;
                app.Click("barFileBackup");
                string backup = Directory.GetFiles(Path.Combine(PelneNoApp.Storage, "Backups"), "zaloha_*").Single();
                Assert.Matches(@"zaloha_\d{4}-\d\d-\d\d_\d{6}\.rbk2$", backup);

                var saved = app.ActiveChild;
                app.Click("barNewCustomer");
                Ok(Pane<CustomerControl>(saved, "customerControl1"));
                int asked = app.Dialogs.Count;
                app.Answer = f => DialogResult.Yes;
                app.Click("barFileClose");
                Assert.Equal(new[] { "MessageBoxForm: BrabeTro: Soubor byl změněn. Uložit změny?" }, app.Dialogs.Skip(asked));
                Assert.True(saved.IsDisposed);

                app.Answer = f => AnswerFile(f, backup);
                app.Click("barFileRestore");
                var copy = app.ActiveChild;
                Assert.False(copy.IsSaved);
                Assert.StartsWith("* ", copy.Text);
                Assert.Equal(1, Tree(copy).Nodes.Count);
                // Yes to saving, then Cancel in the save dialog, keeps the file open.
                app.Answer = f => f.GetType().Name == "MessageBoxForm" ? DialogResult.Yes : DialogResult.Cancel;
                app.Click("barFileClose");
                Assert.False(copy.IsDisposed);
                asked = app.Dialogs.Count;
                app.Answer = f => DialogResult.No;
                app.Click("barFileClose");
                Assert.Equal(new[] { "MessageBoxForm: BrabeTro: Soubor není uložen. Uložit jej?" }, app.Dialogs.Skip(asked));
                Assert.True(copy.IsDisposed);
                app.Answer = f => AnswerFile(f, file);
                app.Click("barFileOpen");
                Assert.Equal(2, Tree(app.ActiveChild).Nodes.Count);
                app.Answer = f => DialogResult.No;
            }
        }

        [Fact]
        public void CopyCutPasteAndDragWithinAFileAndBetweenTwoFiles()
        {
            using (var app = Start())
            {
                var a = NewFileWithData(app);
                var list = Tree(a);
                TreeListNode place = list.Nodes[0].Nodes[0];
                Focus(list, place.Nodes[0]);
                app.Click("barEditCopy");
                Focus(list, place);
                app.Click("barEditPaste");
                Assert.Equal(2, list.Nodes[0].Nodes[0].Nodes.Count);

                Focus(list, list.Nodes[0]);
                app.Click("barNewPlace");
                Type(F<TextEdit>(Pane<PlaceControl>(a, "placeControl1"), "textEditName"), "Sklad");
                Ok(Pane<PlaceControl>(a, "placeControl1"));
                Focus(list, list.Nodes[0].Nodes[0].Nodes[1]);
                string moved = list.Nodes[0].Nodes[0].Nodes[1].GetDisplayText(0);
                app.Click("barEditCut");
                Focus(list, list.Nodes[0].Nodes[1]);
                app.Answer = f => DialogResult.OK;
                app.Click("barEditPaste");
                app.Answer = f => DialogResult.Cancel;
                Assert.Equal(1, list.Nodes[0].Nodes[0].Nodes.Count);
                Assert.Equal(moved, list.Nodes[0].Nodes[1].Nodes[0].GetDisplayText(0));
                // Dragged with Ctrl held, it is copied back onto the first place.
                Focus(list, list.Nodes[0].Nodes[1].Nodes[0]);
                Drop(list, list.Nodes[0].Nodes[0], 8);
                Assert.Equal(2, list.Nodes[0].Nodes[0].Nodes.Count);
                Assert.Equal(1, list.Nodes[0].Nodes[1].Nodes.Count);
                string copied = Dump(list);

                Focus(list, list.Nodes[0]);
                app.Click("barEditCopy");
                app.Click("barFileNew");
                var b = app.ActiveChild;
                app.Click("barEditPaste");
                Assert.Equal(copied, Dump(Tree(b)));
                // Leaving with both files open (Mono failed to hide the second one) and not saving them.
                app.Answer = f => DialogResult.No;
            }
        }

        [Fact]
        public void DeleteFromTheToolbarAndTheKeyRemovesTheSelectedObjects()
        {
            using (var app = Start())
            {
                var child = NewFileWithData(app);
                var list = Tree(child);
                TreeListNode equipment = list.Nodes[0].Nodes[0].Nodes[0];
                Focus(list, equipment.Nodes[0]);
                app.Answer = f => DialogResult.Yes;
                app.Click("btnDelete");
                Assert.Equal(0, equipment.Nodes.Count);
                Assert.Contains("MessageBoxForm: BrabeTro: Opravdu smazat vybrané položky?", app.Dialogs);
                Focus(list, list.Nodes[0]);
                Key(list, Keys.Delete);
                Assert.Equal(0, list.Nodes.Count);
                Dao.NHibernateHelper.OpenSession();
                Assert.Equal(0L, Dao.NHibernateHelper.Session.CreateQuery("select count(*) from Equipment").UniqueResult<long>());
                Dao.NHibernateHelper.CloseSession();
                app.Answer = f => DialogResult.No;
            }
        }

        [Fact]
        public void DemoModeRefusesThe11thEquipmentOfAFile()
        {
            using (var app = Start())
            {
                var child = NewFileWithData(app);
                var list = Tree(child);
                TreeListNode place = list.Nodes[0].Nodes[0];
                for (int i = 0; i < 9; i++)
                {
                    Focus(list, place);
                    // Ctrl+0 takes the default template, Ctrl+1 the template with shortcut 1.
                    Key(list, Keys.Control | (i % 2 == 0 ? Keys.D0 : Keys.D1));
                    Ok(Pane<EquipmentControl>(child, "equipmentControl1"));
                }
                Assert.Equal(10, place.Nodes.Count);
                Focus(list, place);
                app.Answer = ChooseOk;
                app.Click("barNewEquipment");
                Assert.Equal("MessageBoxForm: : Spotřebič nelze vytvořit.\nCouldn't insert new equipment - DEMO mode", app.Dialogs.Last());
                Assert.Equal(10, place.Nodes.Count);
                app.Answer = f => DialogResult.No;
            }
        }

        [Fact]
        public void ExpiredRevisionsListTheEquipmentWhoseRevisionIsDue()
        {
            using (var app = Start())
            {
                var child = NewFileWithData(app);
                var list = Tree(child);
                TreeListNode place = list.Nodes[0].Nodes[0];
                Focus(list, place);
                Key(list, Keys.Control | Keys.D0);
                Ok(Pane<EquipmentControl>(child, "equipmentControl1"));
                TreeListNode old = place.Nodes[1];
                Focus(list, old);
                app.Click("barNewMeasurement");
                var pane = Pane<MeasurementControl>(child, "measurementControl1");
                Type(F<DateEdit>(pane, "dateEditRevision"), DateTime.Today.AddYears(-5));
                Ok(pane);

                app.Click("barEditExpiredRevisions");
                var table = F<TableViewControl>(child, "tableViewControl1");
                Assert.Equal("pageEquipment", F<DevExpress.XtraTab.XtraTabControl>(table, "xtraTabControl1").SelectedTabPage.Name);
                var rows = F<DevExpress.XtraGrid.Views.Grid.GridView>(F<TableViewEquipmentControl>(table, "tableViewEquipmentControl1"), "viewEquipment");
                Assert.Equal(1, rows.RowCount);
                Assert.Equal(old.GetDisplayText(0), rows.GetRowCellValue(0, "Id"));
                app.Answer = f => DialogResult.No;
            }
        }

        [Fact]
        public void AnEmptyOrDuplicateIdIsRefusedInThePaneAndInTheGrid()
        {
            const string refused = "MessageBoxForm: : Změny nelze uložit. Opravte označené údaje.";
            const string refusedInGrid = "MessageBoxForm: Chyba: Změny nelze uložit. Opravte označené údaje.";
            using (var app = Start())
            {
                var child = NewFileWithData(app);
                var list = Tree(child);
                app.Click("barNewCustomer");
                var pane = Pane<CustomerControl>(child, "customerControl1");
                foreach (string id in new[] { "", "Z0001" })
                {
                    int n = app.Dialogs.Count;
                    Type(F<TextEdit>(pane, "textEditId"), id);
                    Ok(pane);
                    Assert.Equal(new[] { refused }, app.Dialogs.Skip(n));
                    Assert.True(Marked(F<TextEdit>(pane, "textEditId")));
                    Assert.Equal(1, list.Nodes.Count);
                }
                Type(F<TextEdit>(pane, "textEditId"), "Z0002");
                Ok(pane);
                Assert.Equal(2, list.Nodes.Count);

                app.Click("barShowTable");
                var grid = F<TableViewCustomerControl>(F<TableViewControl>(child, "tableViewControl1"), "tableViewCustomerControl1");
                var view = F<DevExpress.XtraGrid.Views.Grid.GridView>(grid, "gridCustomerView");
                Assert.Equal(2, view.RowCount);
                view.FocusedRowHandle = Enumerable.Range(0, 2).Single(r => (string)view.GetRowCellValue(r, "Id") == "Z0002");
                app.Answer = f => DialogResult.Yes;
                foreach (var id in new[] { new[] { "", "The 'Id' field cannot be empty" }, new[] { "Z0001", "ID musí být vyplněné a jedinečné." } })
                {
                    view.SetFocusedRowCellValue("Id", id[0]);
                    view.UpdateCurrentRow();
                    PelneNoApp.Pump(200);
                    Assert.Equal(refusedInGrid, app.Dialogs.Last());
                    Assert.Equal(id[1], view.GetColumnError(view.Columns["Id"]));
                }
                view.SetFocusedRowCellValue("Id", "Z0003");
                view.UpdateCurrentRow();
                PelneNoApp.Pump(200);
                Assert.Equal("", view.GetColumnError(view.Columns["Id"]));
                Dao.NHibernateHelper.OpenSession();
                Assert.NotNull(Dao.CustomerDao.GetByIdText("Z0003"));
                Dao.NHibernateHelper.CloseSession();
                app.Answer = f => DialogResult.No;
            }
        }

        [Fact]
        public void CtrlSSavesRightAfterThePlacePanesOkWasPressedTwice()
        {
            using (var app = Start())
            {
                app.Click("barFileNew");
                var child = app.ActiveChild;
                app.Click("barNewCustomer");
                Ok(Pane<CustomerControl>(child, "customerControl1"));
                Focus(Tree(child), Tree(child).Nodes[0]);
                app.Click("barNewPlace");
                var ok = F<SimpleButton>(Pane<PlaceControl>(child, "placeControl1"), "btnOk");
                // Each press of OK is followed by Ctrl+S, whose save dialog is cancelled.
                for (int i = 0; i < 2; i++)
                    PelneNoApp.User(ok, ok.ClientRectangle, "click 1 key ctrl+s");
                Assert.Equal(2, app.Dialogs.Count(d => d == "DialogForm: Uložit jako"));
                app.Answer = f => DialogResult.No;
            }
        }

        [Fact]
        public void TheCustomerAndEquipmentPanesShowEachCaptionBesideItsField()
        {
            using (var app = Start())
            {
                var child = NewFileWithData(app);
                var list = Tree(child);
                var misplaced = new List<string>();
                var panes = new Dictionary<TreeListNode, Control> {
                    { list.Nodes[0], Pane<CustomerControl>(child, "customerControl1") },
                    { list.Nodes[0].Nodes[0].Nodes[0], Pane<EquipmentControl>(child, "equipmentControl1") } };
                foreach (var shown in panes)
                {
                    Focus(list, shown.Key);
                    var fields = F<TableLayoutPanel>(shown.Value, "panelFields");
                    // Captions and fields alternate.
                    var shownControls = fields.Controls.Cast<Control>().Where(c => c.Visible).ToList();
                    for (int i = 0; i + 1 < shownControls.Count; i += 2)
                    {
                        Control caption = shownControls[i], field = shownControls[i + 1];
                        int middle = caption.Top + caption.Height / 2;
                        if (caption.Right > field.Left || middle < field.Top || middle > field.Bottom)
                            misplaced.Add(caption.Text);
                    }
                }
                Assert.Empty(misplaced);
            }
        }

        [Fact]
        public void TablePagesShowTheFileAndEditSeveralRowsAtOnce()
        {
            using (var app = Start())
            {
                var child = NewFileWithData(app);
                app.Click("barNewCustomer");
                var pane = Pane<CustomerControl>(child, "customerControl1");
                Ok(pane);
                // Both customers selected in the tree are edited together in the pane.
                var list = Tree(child);
                list.Selection.Set(list.Nodes);
                PelneNoApp.Pump(200);
                Type(Editor(pane, "Note"), "smlouva 2026");
                Ok(pane);
                app.Click("barShowTable");
                var table = F<TableViewControl>(child, "tableViewControl1");
                var tabs = F<DevExpress.XtraTab.XtraTabControl>(table, "xtraTabControl1");
                var customers = F<DevExpress.XtraGrid.Views.Grid.GridView>(F<TableViewCustomerControl>(table, "tableViewCustomerControl1"), "gridCustomerView");
                Assert.Equal(2, customers.RowCount);
                app.Click("barEditSelectAll");
                Assert.Equal(2, customers.GetSelectedRows().Length);
                app.Answer = Safe(f =>
                {
                    Type(Editor(f.Controls.OfType<CustomerControl>().Single(), "Firm"), "Elektro s.r.o.");
                    return ChooseOk(f);
                });
                app.Click("barEditTableEdit");
                app.Answer = f => DialogResult.Cancel;
                Assert.Equal(new object[] { "Elektro s.r.o.", "Elektro s.r.o." }, new[] { customers.GetRowCellValue(0, "Firm"), customers.GetRowCellValue(1, "Firm") });

                tabs.SelectedTabPage = F<DevExpress.XtraTab.XtraTabPage>(table, "pagePlace");
                PelneNoApp.Pump(200);
                Assert.Equal("Nové místo", F<TreeList>(F<TableViewPlaceControl>(table, "tableViewPlaceControl1"), "treeList1").Nodes[0].Nodes[0].GetDisplayText(0));
                tabs.SelectedTabPage = F<DevExpress.XtraTab.XtraTabPage>(table, "pageEquipment");
                PelneNoApp.Pump(200);
                var equipment = F<DevExpress.XtraGrid.Views.Grid.GridView>(F<TableViewEquipmentControl>(table, "tableViewEquipmentControl1"), "viewEquipment");
                Assert.Equal(1, equipment.RowCount);
                equipment.FocusedRowHandle = 0;
                equipment.SetFocusedRowCellValue("Name", "Vrtačka");
                equipment.UpdateCurrentRow();
                PelneNoApp.Pump(200);
                tabs.SelectedTabPage = F<DevExpress.XtraTab.XtraTabPage>(table, "pageMeasurement");
                PelneNoApp.Pump(200);
                Assert.Equal(1, F<DevExpress.XtraGrid.Views.Grid.GridView>(F<TableViewMeasurementControl>(table, "tableViewMeasurementControl1"), "viewMeasurement").RowCount);

                Dao.NHibernateHelper.OpenSession();
                Assert.Equal(new[] { "Elektro s.r.o.", "Elektro s.r.o." }, Dao.NHibernateHelper.Session.CreateQuery("select c.Firm from Customer c").List<string>());
                Assert.Equal(new[] { "smlouva 2026", "smlouva 2026" }, Dao.NHibernateHelper.Session.CreateQuery("select c.Note from Customer c").List<string>());
                Assert.Equal("Vrtačka", Dao.NHibernateHelper.Session.CreateQuery("select e.Name from Equipment e").UniqueResult<string>());
                Dao.NHibernateHelper.CloseSession();
                app.Answer = f => DialogResult.No;
            }
        }

        [Fact]
        public void CtrlEOnTheEquipmentPageOfAReopenedFileEditsAllSelectedRows()
        {
            using (var app = Start())
            {
                var child = NewFileWithData(app);
                var list = Tree(child);
                for (int i = 0; i < 2; i++)
                {
                    Focus(list, list.Nodes[0].Nodes[0]);
                    Key(list, Keys.Control | Keys.D0);
                    Ok(Pane<EquipmentControl>(child, "equipmentControl1"));
                }
                string file = Path.Combine(PelneNoApp.Storage, "tri.rvz");
                app.Answer = f => AnswerFile(f, file);
                app.Click("barFileSaveAs");
                app.Click("barFileClose");
                app.Click("barFileOpen");
                child = app.ActiveChild;
                app.Click("barShowTable");
                var table = F<TableViewControl>(child, "tableViewControl1");
                F<DevExpress.XtraTab.XtraTabControl>(table, "xtraTabControl1").SelectedTabPage = F<DevExpress.XtraTab.XtraTabPage>(table, "pageEquipment");
                PelneNoApp.Pump(200);
                var grid = PelneNoApp.All(F<TableViewEquipmentControl>(table, "tableViewEquipmentControl1")).OfType<DataGridView>().Single();
                // A click on the last row, then Ctrl+A.
                var row = grid.GetRowDisplayRectangle(2, true);
                var click = new MouseEventArgs(MouseButtons.Left, 1, row.X + 40, row.Y + row.Height / 2, 0);
                Raise(grid, "OnMouseDown", click);
                Raise(grid, "OnMouseUp", click);
                PelneNoApp.Pump(300);
                Key(grid, Keys.Control | Keys.A);
                app.Answer = Safe(f =>
                {
                    Type(Editor(f.Controls.OfType<EquipmentControl>().Single(), "RevisionInterval"), "6");
                    return ChooseOk(f);
                });
                Key(grid, Keys.Control | Keys.E);
                app.Answer = f => AnswerFile(f, file);
                app.Click("barFileSave");
                app.Click("barFileClose");
                app.Click("barFileOpen");

                Dao.NHibernateHelper.OpenSession();
                Assert.Equal(new byte[] { 6, 6, 6 }, Dao.NHibernateHelper.Session.CreateQuery("select e.RevisionInterval from Equipment e").List<byte>());
                Dao.NHibernateHelper.CloseSession();
                app.Answer = f => DialogResult.No;
            }
        }

        [Fact]
        public void AnEquipmentSavedAsATemplateUpdatesAnotherAndGoesToTheArchive()
        {
            using (var app = Start())
            {
                var child = NewFileWithData(app);
                var list = Tree(child);
                TreeListNode place = list.Nodes[0].Nodes[0];
                Focus(list, place.Nodes[0]);
                var pane = Pane<EquipmentControl>(child, "equipmentControl1");
                Type(Editor(pane, "Name"), "Vrtačka");
                Type(Editor(pane, "SortingKey"), "dílna");
                Ok(pane);
                Dao.NHibernateHelper.OpenSession();
                long templates = Dao.NHibernateHelper.Session.CreateQuery("select count(*) from EquipmentTemplate").UniqueResult<long>();
                string name = null;
                app.Answer = Safe(f => { name = (string)Editor(f.Controls.OfType<EquipmentTemplateControl>().Single(), "TemplateName").EditValue; return ChooseOk(f); });
                app.Click("barEditSaveAsTemplate");
                Dao.NHibernateHelper.OpenSession();
                Assert.Equal(templates + 1, Dao.NHibernateHelper.Session.CreateQuery("select count(*) from EquipmentTemplate").UniqueResult<long>());

                Focus(list, place);
                Key(list, Keys.Control | Keys.D0);
                Ok(pane);
                Focus(list, place.Nodes[1]);
                app.Answer = Safe(f =>
                {
                    var control = f.Controls.OfType<TemplateListControl>().Single();
                    var templates = F<System.Collections.IList>(control, "templates").Cast<Dao.EquipmentTemplate>().ToList();
                    F<ListBoxControl>(control, "listBoxTemplates").SelectedIndex = templates.FindIndex(t => t.TemplateName == name);
                    return ChooseOk(f);
                });
                app.Click("barEditUpdateFromTemplate");
                TreeListNode updated = list.Nodes[0].Nodes[0].Nodes[1];
                Focus(list, updated);
                Assert.Equal("dílna", Editor(pane, "SortingKey").EditValue);

                app.Click("barEditMoveToArchive");
                Dao.NHibernateHelper.OpenSession();
                Assert.Equal(new[] { updated.GetDisplayText(0) }, Dao.NHibernateHelper.Session.CreateQuery("select e.Id from Equipment e where e.Archive = true").List<string>());
                Dao.NHibernateHelper.CloseSession();
                app.Answer = f => DialogResult.No;
            }
        }

        [Fact]
        public void FindInformationLogViewsAndLayout()
        {
            using (var app = Start())
            {
                var child = NewFileWithData(app);
                var list = Tree(child);
                var tree = F<TreeViewControl>(child, "treeViewControl1");
                Focus(list, list.Nodes[0]);
                Assert.Contains("Počet míst: <b>1</b>", F<Control>(child, "labelInformations").Text);
                Assert.Equal("Z0001", F<DevExpress.XtraBars.BarStaticItem>(child, "pathBarItem").Caption);
                Assert.Contains("Selected node Z0001 (Customer)", F<MemoEdit>(child, "logBox").Text);

                app.Click("barButtonItem2");
                Assert.True(F<Control>(tree, "searchPanel").Visible);
                var search = F<TextEdit>(tree, "searchText");
                search.Text = "Nov";
                Key(search, Keys.Enter);
                Assert.Equal("Nové místo", list.FocusedNode.GetDisplayText(0));

                var pages = F<DevExpress.XtraTab.XtraTabControl>(child, "xtraTabControl1");
                var details = F<DevExpress.XtraTab.XtraTabControl>(tree, "tabControls");
                app.Click("barShowTable");
                Assert.Same(F<object>(child, "pageTable"), pages.SelectedTabPage);
                app.Click("barShowRevisionsTerms");
                Assert.Same(F<object>(child, "pageTree"), pages.SelectedTabPage);
                Assert.Same(F<object>(tree, "tabPlanner"), details.SelectedTabPage);
                app.Click("barShowTree");
                Assert.Same(F<object>(tree, "tabDetails"), details.SelectedTabPage);

                app.Click("barFileNew");
                var other = F<TreeViewControl>(app.ActiveChild, "treeViewControl1");
                other.SecondColumnWidth = 177;
                app.Click("barEditSaveLayout");
                Assert.Equal(177, tree.SecondColumnWidth);
                Assert.Equal(177, RevizeSettingsSerializer.ReadFile(Path.Combine(PelneNoApp.Storage, "Resources", "settings.xml")).Layout.ChildForm.TreeView.Col2);
                app.Answer = f => DialogResult.No;
            }
        }

        /// <summary>The rightmost dark pixel of a row of a picture, or -1.</summary>
        static int Ink(System.Drawing.Bitmap shot, int y)
        {
            return Enumerable.Range(0, shot.Width).Where(x => shot.GetPixel(x, y).GetBrightness() < 0.5f).DefaultIfEmpty(-1).Max();
        }

        [Fact]
        public void TheInformationPanelShowsEachLineOfTheSummaryOnALineOfItsOwn()
        {
            using (var app = Start())
            {
                var list = Tree(NewFileWithData(app));
                Focus(list, list.Nodes[0]);
                var label = F<LabelControl>(app.ActiveChild, "labelInformations");
                using (var shot = new System.Drawing.Bitmap(label.Width, label.Height))
                {
                    label.DrawToBitmap(shot, label.ClientRectangle);
                    // The first line holds the customer's id alone.
                    int top = Enumerable.Range(0, shot.Height).First(y => Ink(shot, y) >= 0);
                    int right = Enumerable.Range(top, shot.Height - top).TakeWhile(y => Ink(shot, y) >= 0).Max(y => Ink(shot, y));
                    Assert.InRange(right, 0, TextRenderer.MeasureText("Z0001", label.Font).Width);
                }
                app.Answer = f => DialogResult.No;
            }
        }

        [Fact]
        public void ClickingAFilesTabOrPickingItInTheWindowListSwitchesToItsDatabaseAndCtrlF4ClosesIt()
        {
            using (var app = Start())
            {
                var a = NewFileWithData(app);
                app.Click("barFileNew");
                var b = app.ActiveChild;
                var tabs = PelneNoApp.All(app.Form).OfType<TabControl>().Single(t => t.Parent == app.Form);
                PelneNoApp.User(tabs, tabs.GetTabRect(0), "click 1");
                Assert.Same(a, app.ActiveChild);
                Assert.Equal(1L, Customers());

                var window = Menu(app, "Okno");
                PelneNoApp.User(app.Form.MainMenuStrip, window.Bounds, "click 1");
                PelneNoApp.User(window.DropDown, window.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.EndsWith(b.Text)).Bounds, "click 1");
                Assert.Same(b, app.ActiveChild);
                Assert.Equal(0L, Customers());
                app.Answer = f => DialogResult.No;

                // Ctrl+F4 right after a tab click closes that tab's file.
                PelneNoApp.User(tabs, tabs.GetTabRect(0), "click 1");
                PelneNoApp.KeyInMessageLoop("ctrl+F4");
                Assert.True(a.IsDisposed);
                Assert.Same(b, app.ActiveChild);
                // So does it after a click on the tab already in front.
                PelneNoApp.User(tabs, tabs.GetTabRect(0), "click 1");
                PelneNoApp.KeyInMessageLoop("ctrl+F4");
                Assert.True(b.IsDisposed);
                // And right after Číselníky was closed with its Zavřít button.
                app.Click("barFileNew");
                var c = app.ActiveChild;
                bool closing = false;
                app.Answer = f =>
                {
                    if (!(f is ObjectsManagerForm))
                        return DialogResult.No;
                    var close = (Control)PelneNoApp.Field(f, "btnClose");
                    if (!closing)
                        PelneNoApp.User(close, close.ClientRectangle, "click 1", 0);
                    closing = true;
                    return DialogResult.None;
                };
                app.Click("barEditObjects");
                PelneNoApp.KeyInMessageLoop("ctrl+F4");
                Assert.True(closing && c.IsDisposed);
                // And right after the print preview, shown without an owner, was closed, and after a message box: its save prompt, cancelled.
                var d = NewFileWithData(app);
                bool previewed = false;
                int prompts = 0;
                app.Answer = f =>
                {
                    if (f.GetType().Name == "PreviewForm")
                        previewed = true;
                    else if (prompts++ > 0)
                        return DialogResult.No;
                    return DialogResult.Cancel;
                };
                app.Click("barFilePrintPreview");
                PelneNoApp.KeyInMessageLoop("ctrl+F4");
                Assert.True(previewed && prompts == 1 && !d.IsDisposed);
                PelneNoApp.KeyInMessageLoop("ctrl+F4");
                Assert.True(prompts == 2 && d.IsDisposed);
            }
        }

        [Fact]
        public void WithTabsOffAFileReopenedAtTheNextStartLeavesTheMainMenuUncovered()
        {
            string file = Path.Combine(PelneNoApp.Storage, "okna.rvz");
            using (var app = Start())
            {
                app.Click("barFileNew");
                app.ActiveChild.Save(file, false);
                app.Click("barWindowTabs");
            }
            using (var app = new PelneNoApp().Start())
            {
                Assert.Equal(file, app.ActiveChild.FilePath);
                var menu = Menu(app, "Soubor");
                PelneNoApp.User(app.Form.MainMenuStrip, menu.Bounds, "click 1");
                Assert.True(menu.DropDown.Visible);
                menu.DropDown.Close();
            }
        }

        [Fact]
        public void WithTabsOnOrOffClosingAFileLeavesTheOtherWithItsDatabase()
        {
            using (var app = Start())
            {
                var a = NewFileWithData(app);
                foreach (bool tabs in new[] { true, false })
                {
                    app.Click("barFileNew");
                    if (!tabs) MenuItem(app, "Okno", "Záložky");
                    app.Answer = f => DialogResult.No;
                    MenuItem(app, "Soubor", "Zavřít");
                    Assert.Same(a, app.ActiveChild);
                    Assert.Equal(1L, Customers());
                    // Číselníky open with the file's own customer numbers (Z0001 taken).
                    int taken = -1;
                    app.Answer = f =>
                    {
                        if (!(f is ObjectsManagerForm)) return DialogResult.Cancel;
                        var view = F<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridView2");
                        taken = Enumerable.Range(0, view.RowCount).Select(i => (Dao.RevizeSequence)view.GetRow(i)).Single(q => q.Type == Dao.RevizeSequenceType.Customer).CurrentNumber;
                        return DialogResult.Cancel;
                    };
                    MenuItem(app, "Úpravy", "Číselníky...");
                    Assert.Equal(1, taken);
                }
            }
        }

        [Fact]
        public void WithTabsOffAFileWindowClickedToTheFrontSwitchesToItsDatabase()
        {
            using (var app = Start())
            {
                NewFileWithData(app);
                app.Click("barFileNew");
                var b = app.ActiveChild;
                var tabs = PelneNoApp.All(app.Form).OfType<TabControl>().Single(t => t.Parent == app.Form);
                PelneNoApp.User(tabs, tabs.GetTabRect(0), "click 1");
                MenuItem(app, "Okno", "Záložky");
                MenuItem(app, "Okno", "Kaskáda");
                // The cascade leaves B's title bar in view above the file in front.
                PelneNoApp.User(b, new System.Drawing.Rectangle(0, -8, 200, 0), "click 1");
                Assert.Same(b, app.ActiveChild);
                Assert.Equal(0L, Customers());
                app.Answer = f => DialogResult.No;
            }
        }
    }
}

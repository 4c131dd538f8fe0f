using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using PelneNo.BussinessObjects;
using PelneNo.Components;
using PelneNo.Dao;
using Xunit;

namespace PelneNo.Tests.PelneNo
{
    /// <summary>
    /// The dialogs reached from the main window and the document window: templates, objects
    /// manager, sequences, settings, update database and attachments.
    /// </summary>
    public class DialogTests
    {
        private readonly List<Func<Form, bool, bool>> steps = new List<Func<Form, bool, bool>>();
        private readonly HashSet<Form> busy = new HashSet<Form>();
        private Exception failure;

        /// <summary>
        /// Starts the program; dialogs are handled by the steps given with Then, in order, and
        /// others are cancelled. A step runs from the message loop, not from the answering timer,
        /// so the dialogs it opens are answered too.
        /// </summary>
        private PelneNoApp Start()
        {
            var app = new PelneNoApp();
            app.Answer = f =>
            {
                if (busy.Contains(f))
                    return DialogResult.None;
                Func<Form, bool, bool> step = steps.FirstOrDefault(s => s(f, false));
                if (step == null)
                    return DialogResult.Cancel;
                steps.Remove(step);
                busy.Add(f);
                f.BeginInvoke((Action)delegate
                {
                    try { step(f, true); }
                    catch (Exception e)
                    {
                        // A failed step cancels its dialog, so the test ends instead of waiting.
                        failure = failure ?? e;
                        steps.Clear();
                        f.DialogResult = DialogResult.Cancel;
                    }
                    finally { busy.Remove(f); }
                });
                return DialogResult.None;
            };
            app.Start();
            // The start's automatic receive tells that the device holds no data.
            for (int i = 0; i < 100 && !app.Dialogs.Any(d => d.StartsWith("MessageBoxForm")); i++)
                PelneNoApp.Pump(100);
            return app;
        }

        /// <summary>The next dialog of type T gets this step; a result it returns closes the dialog.</summary>
        private void Then<T>(Func<T, DialogResult?> step) where T : Form
        {
            steps.Add((f, run) =>
            {
                if (!(f is T) || typeof(T) == typeof(Form) && f.GetType().Namespace != "System.Windows.Forms")
                    return false;
                if (run)
                {
                    DialogResult? result = step((T)f);
                    if (result != null)
                        f.DialogResult = result.Value;
                }
                return true;
            });
        }

        /// <summary>The next open or save dialog gets this file name.</summary>
        private void ThenFile(string file)
        {
            Then<Form>(f =>
            {
                Assert.True(PelneNoApp.TypeFileName(f, file));
                return null;
            });
        }

        /// <summary>Opens a dialog with a main window item; its steps must have run through.</summary>
        private void Open(PelneNoApp app, string item)
        {
            app.Click(item);
            Check();
        }

        private void Check()
        {
            if (failure != null)
                throw new InvalidOperationException("A dialog step failed.", failure);
        }

        /// <summary>Closes the open documents without saving them.</summary>
        private static void Finish(PelneNoApp app)
        {
            app.Answer = f => DialogResult.No;
            foreach (Form child in app.Form.MdiChildren)
                child.Close();
            PelneNoApp.Pump(200);
        }

        /// <summary>File › New; the new document is the active one.</summary>
        private static ChildForm NewFile(PelneNoApp app)
        {
            app.Click("barFileNew");
            var child = (ChildForm)app.Form.MdiChildren.Last();
            child.Activate();
            PelneNoApp.Pump(100);
            return child;
        }

        private static T Get<T>(object owner, string name) { return (T)PelneNoApp.Field(owner, name); }

        private static void Press(object owner, string button) { Get<SimpleButton>(owner, button).PerformClick(); }

        private static void Item(object owner, string item) { Get<DevExpress.XtraBars.BarItem>(owner, item).PerformClick(); }

        /// <summary>Types a value into an editor and leaves it, as a user tabbing on would.</summary>
        private static void Type(object owner, string edit, object value)
        {
            var e = Get<BaseEdit>(owner, edit);
            e.EditValue = value;
            e.DoValidate();
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(e, new object[] { EventArgs.Empty });
        }

        /// <summary>Clicks a navigator's button; withMouse, with the mouse where the dialog shows it.</summary>
        private static void Navigate(object navigator, string button, bool withMouse = false)
        {
            var n = (NavigatorBase)navigator;
            object kind = n.Buttons.GetType().GetProperty(button).GetValue(n.Buttons);
            Button b = PelneNoApp.All(n).OfType<Button>().Single(x => x.Tag == kind);
            if (withMouse)
                PelneNoApp.User(b, b.ClientRectangle, "click 1");
            else
                b.PerformClick();
        }

        private static void Tab(Form f, string page)
        {
            Get<XtraTabControl>(f, "categories").SelectedTabPage = Get<XtraTabPage>(f, page);
        }

        private static int Row(GridView view, Func<object, bool> match)
        {
            for (int i = 0; i < view.RowCount; i++)
                if (match(view.GetRow(i)))
                    return i;
            return -1;
        }

        /// <summary>Customer Z0001 with place Dílna, equipment E0001 and one measurement, in the active file.</summary>
        private static Customer Seed(ChildForm child, string firm, string note, bool equipment)
        {
            NHibernateHelper.OpenSession();
            Customer c = CustomerDao.Create("Z0001");
            c.Firm = firm;
            c.Note = note;
            BrabeTroDao<Customer>.Save(c);
            Place p = new Place("Dílna", c);
            BrabeTroDao<Place>.Save(p);
            if (equipment)
            {
                Equipment e = EquipmentDao.Create("E0001", c);
                EquipmentDao.Save(e);
                EquipmentDao.ChangeLocation(e, p);
                Measurement m = MeasurementDao.Create(e);
                m.Date = new DateTime(2024, 1, 2);
                e.AddMeasurement(m);
                BrabeTroDao<Measurement>.Save(m);
            }
            NHibernateHelper.Session.Flush();
            PlaceDao.RecalculateTreeIndexes(c);
            NHibernateHelper.Session.Flush();
            child.ReloadData();
            PelneNoApp.Pump(200);
            return c;
        }

        private static TreeList Tree(ChildForm child) { return Get<TreeList>(Get<TreeViewControl>(child, "treeViewControl1"), "treeList1"); }

        private static void Focus(TreeList list, DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            list.FocusedNode = node;
            list.Selection.Set(node);
            PelneNoApp.Pump(100);
        }

        private static EquipmentTemplate Template(string name)
        {
            NHibernateHelper.OpenSession();
            return EquipmentTemplateDao.FindByName(name);
        }

        [Fact]
        public void TemplatesAreCreatedEditedCopiedGivenAShortcutDeletedAndRoundTripThroughXmlAndTheGlobalDatabase()
        {
            string xml = Path.Combine(Path.GetTempPath(), "DialogTestsTemplates.xml");
            File.Delete(xml);
            bool imported = false;
            using (var app = Start())
            {
                NewFile(app);
                Then<TemplatesEditForm>(f =>
                {
                    var view = Get<GridView>(f, "gridValuesView1");
                    Func<string, int> row = name => Row(view, t => ((EquipmentTemplate)t).TemplateName == name);
                    Then<PopupEditForm>(p =>
                    {
                        Type(p.Controls.OfType<EquipmentTemplateControl>().Single(), "textEditTemplateName", "Vrtačka");
                        Press(p, "btnOk");
                        return null;
                    });
                    Press(f, "btnNew");
                    view.FocusedRowHandle = row("Výchozí");
                    Then<PopupEditForm>(p =>
                    {
                        p.Controls.OfType<TextInputControl>().Single().SetDataObject("Kopie");
                        Press(p, "btnOk");
                        return null;
                    });
                    Press(f, "btnCopy");
                    // Giving the copy shortcut 1 takes it from the default template.
                    view.FocusedRowHandle = row("Kopie");
                    view.SetRowCellValue(row("Kopie"), "ShortCut", (byte)1);
                    view.FocusedRowHandle = row("Výchozí");
                    Press(f, "btnDelete");
                    view.FocusedRowHandle = row("Vrtačka");
                    Press(f, "btnDelete");
                    ThenFile(xml);
                    Item(f, "barSaveAsFileAllButtonItem");
                    Item(f, "exportAllBarButtonItem");
                    view.FocusedRowHandle = row("Kopie");
                    Press(f, "btnDelete");
                    Then<PopupEditForm>(p =>
                    {
                        var templates = Get<ListBoxControl>(p.Controls.OfType<TemplateListControl>().Single(), "listBoxTemplates");
                        templates.SelectedIndex = ((IList)templates.DataSource).Cast<EquipmentTemplate>().ToList().FindIndex(t => t.TemplateName == "Kopie");
                        Press(p, "btnOk");
                        return null;
                    });
                    Item(f, "importBarButtonItem");
                    imported = row("Kopie") >= 0;
                    view.FocusedRowHandle = row("Kopie");
                    Press(f, "btnDelete");
                    ThenFile(xml);
                    Item(f, "openFileButtonItem");
                    view.FocusedRowHandle = row("Kopie");
                    Then<PopupEditForm>(p =>
                    {
                        Type(p.Controls.OfType<EquipmentTemplateControl>().Single(), "textEditName", "Vrtačka Bosch");
                        Press(p, "btnOk");
                        return null;
                    });
                    Press(f, "btnEdit");
                    Press(f, "btnClose");
                    return null;
                });
                Open(app, "barEditTemplates");

                Assert.Contains(app.Dialogs, d => d.Contains(RevizeResources.GetString("TemplateCouldntDeleteReserved")));
                Assert.True(imported);
                Assert.Null(Template("Vrtačka"));
                Assert.Equal(1, Template("Kopie").ShortCut);
                Assert.Equal(0, Template("Výchozí").ShortCut);
                Assert.Equal(5, Template("Kopie").MeasuredValues.Count);
                Assert.Equal("Vrtačka Bosch", Template("Kopie").Name);
                Assert.Equal("Kopie", RepositoryHelper.Repository.Templates.GetByShortCut(1).TemplateName);
                Assert.NotNull(EquipmentTemplateDao.FindByName(NHibernateHelper.OpenConfigSession(), "Kopie"));
                Assert.StartsWith("*", app.ActiveChild.Text);

                // A new file takes the template exported to the global database.
                NewFile(app);
                Assert.NotNull(Template("Kopie"));
                Finish(app);
            }
        }

        /// <summary>Edit › Šablony… › Nová…: the new template's dialog gets this step.</summary>
        private void NewTemplate(PelneNoApp app, Func<PopupEditForm, DialogResult?> step)
        {
            Then<TemplatesEditForm>(f =>
            {
                Then(step);
                Press(f, "btnNew");
                Press(f, "btnClose");
                return null;
            });
            Open(app, "barEditTemplates");
        }

        [Fact]
        public void ACategoryPickedFromTheDropDownWithTheMouseIsSavedWithTheNewTemplate()
        {
            using (var app = Start())
            {
                NewFile(app);
                NewTemplate(app, p =>
                {
                    var template = p.Controls.OfType<EquipmentTemplateControl>().Single();
                    Type(template, "textEditTemplateName", "Vrtačka");
                    var category = Get<ComboBoxEdit>(template, "comboBoxCategory");
                    PelneNoApp.User(category, new System.Drawing.Rectangle(category.Width - 8, category.Height / 2, 0, 0), "click 1");
                    var list = Get<ListBox>(category, "list");
                    PelneNoApp.User(list, list.GetItemRectangle(list.Items.IndexOf("ruční elektrické nářadí")), "click 1");
                    // The dialog's own message loop takes the click on OK: it is left open for it meanwhile.
                    Func<Form, DialogResult> answer = app.Answer;
                    app.Answer = d => d == p ? DialogResult.None : answer(d);
                    p.FormClosed += delegate { app.Answer = answer; };
                    var ok = Get<SimpleButton>(p, "btnOk");
                    PelneNoApp.User(ok, ok.ClientRectangle, "click 1");
                    return null;
                });

                Assert.Equal("ruční elektrické nářadí", Template("Vrtačka").Category);
                Finish(app);
            }
        }

        [Fact]
        public void OkWithAnEmptyTemplateNameShowsTheErrorAndKeepsTheDialogOpenForTheCorrection()
        {
            bool closedOnError = true;
            using (var app = Start())
            {
                NewFile(app);
                NewTemplate(app, p =>
                {
                    bool closed = false;
                    p.FormClosed += delegate { closed = true; };
                    var template = p.Controls.OfType<EquipmentTemplateControl>().Single();
                    Type(template, "textEditTemplateName", "");
                    Press(p, "btnOk");
                    PelneNoApp.Pump(300);
                    closedOnError = closed;
                    Type(template, "textEditTemplateName", "Vrtačka");
                    Press(p, "btnOk");
                    return null;
                });

                Assert.Contains(app.Dialogs, d => d.Contains("Změny nelze uložit"));
                Assert.False(closedOnError);
                Assert.NotNull(Template("Vrtačka"));
                Finish(app);
            }
        }

        [Fact]
        public void ObjectsManagerEditsAreStoredInTheFileAndSuppliersCopiedToTheGlobalDatabase()
        {
            using (var app = Start())
            {
                NewFile(app);
                Then<ObjectsManagerForm>(f =>
                {
                    var suppliers = Get<object>(f, "suppliersEdit");
                    Navigate(Get<object>(suppliers, "suppliersNavigator"), "Append");
                    Type(Get<object>(suppliers, "supplier"), "firmTextBox", "Elektro s.r.o.");
                    Type(Get<object>(suppliers, "supplier"), "iCOTextBox", "12345678");
                    Navigate(Get<object>(suppliers, "suppliersNavigator"), "EndEdit");
                    Press(suppliers, "btnSaveDefaults");

                    Tab(f, "tabEngineers");
                    var inspectors = Get<object>(f, "inspectorsEdit");
                    Navigate(Get<object>(inspectors, "inspectorsNavigator"), "Append");
                    Type(Get<object>(inspectors, "inspector"), "boxSecondName", "Novák");
                    Type(Get<object>(inspectors, "inspector"), "boxLicNum", "L-1");
                    Navigate(Get<object>(inspectors, "inspectorsNavigator"), "EndEdit");

                    Tab(f, "tabReports");
                    var reports = Get<GridView>(f, "gridView1");
                    reports.FocusedRowHandle = Row(reports, r => ((DefaultReport)r).Id == "DefaultDetail");
                    Report planner = ReportDao.FindAllPublic().Cast<Report>().Single(r => r.Name.StartsWith("Plán"));
                    f.GetType().GetMethod("btn_ItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f,
                        new object[] { null, new DevExpress.XtraBars.ItemClickEventArgs(new DevExpress.XtraBars.BarButtonItem { Tag = planner }, null) });

                    Tab(f, "tabSequences");
                    var sequences = Get<GridView>(f, "gridView2");
                    sequences.FocusedRowHandle = Row(sequences, s => ((RevizeSequence)s).Type == RevizeSequenceType.Customer);
                    sequences.SetFocusedRowCellValue("FormatString", "C{0:000}");
                    sequences.UpdateCurrentRow();

                    Tab(f, "tabProperties");
                    Get<ListBoxControl>(f, "listBoxProperties").SelectedIndex = 1;
                    Get<MemoEdit>(f, "memoEditValues").Lines = new[] { "0I", "IX" };
                    Press(f, "btnSaveProperties");

                    Tab(f, "tabValues");
                    var values = Get<GridView>(Get<object>(f, "measuredValueTypesControl1"), "gridValuesView1");
                    values.SetRowCellValue(int.MinValue + 1, "ShortName", "Uz");
                    values.SetFocusedRowCellValue("Unit", "V");
                    values.UpdateCurrentRow();

                    Press(f, "btnClose");
                    return null;
                });
                Open(app, "barEditObjects");

                NHibernateHelper.OpenSession();
                Assert.Equal(new[] { "Elektro s.r.o." }, SupplierDao.FindAllPublic().Cast<Supplier>().Select(s => s.Firm));
                Assert.Equal(new[] { "Novák" }, EngineeringInspectorDao.FindAllPublic().Cast<EngineeringInspector>().Select(s => s.SecondName));
                Assert.Equal(new[] { "0I", "IX" }, BrabeTroRepository.GetProperties(RevizeProperty.EquipmentClass));
                Assert.StartsWith("Plán", new ReportRepository().DefaultValues.Cast<DefaultReport>().Single(r => r.Id == "DefaultDetail").Report.Name);
                Assert.Equal("C001", CustomerDao.GetNewId(null));
                Assert.Equal("V", new MeasuredValuesRepository().GetValueTypeByKey("Uz").Unit);
                Assert.Equal(new[] { "Elektro s.r.o." }, NHibernateHelper.OpenConfigSession().CreateCriteria(typeof(Supplier)).List<Supplier>().Select(s => s.Firm));
                Finish(app);
            }
        }

        [Fact]
        public void APrecisionTypedOnTheMeasuredValuesPageAfterASaveShowsWhenTheDialogIsReopened()
        {
            byte shown = 0;
            using (var app = Start())
            {
                NewFile(app);
                ThenFile(Path.Combine(PelneNoApp.Storage, "ulozeny.rvz"));
                PelneNoApp.User(app.Form, app.Form.ClientRectangle, "click 1 key ctrl+s");
                Check();
                foreach (bool edit in new[] { true, false })
                {
                    Then<ObjectsManagerForm>(f =>
                    {
                        Tab(f, "tabValues");
                        var control = Get<Control>(f, "measuredValueTypesControl1");
                        var view = Get<GridView>(control, "gridValuesView1");
                        int row = Row(view, t => ((MeasuredValueType)t).ShortName == "Riso500V");
                        var grid = PelneNoApp.All(control).OfType<DataGridView>().Single();
                        int column = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == Get<object>(control, "gridValuesCol5")).Index;
                        if (edit)
                        {
                            // The precision is typed over, then the row's name is clicked.
                            PelneNoApp.User(grid, grid.GetCellDisplayRectangle(column, row, true), "click 1 key 1");
                            PelneNoApp.User(grid, grid.GetCellDisplayRectangle(0, row, true), "click 1");
                        }
                        shown = ((MeasuredValueType)view.GetRow(row)).Precision;
                        Press(f, "btnClose");
                        return null;
                    });
                    Open(app, "barEditObjects");
                }

                Assert.True(app.ActiveChild.IsSaved);
                Assert.Equal(1, shown);
                Finish(app);
            }
        }

        [Fact]
        public void TheObjectsManagerAndTheSettingsOpenWithEveryPageLaidOutInTheDialog()
        {
            var misplaced = new List<string>();
            Func<Form, DialogResult?> look = f =>
            {
                var tabs = Get<XtraTabControl>(f, "categories");
                var header = tabs.Controls.OfType<TabControl>().Single();
                Assert.True(f.ClientRectangle.Contains(f.RectangleToClient(tabs.RectangleToScreen(tabs.ClientRectangle))));
                for (int i = 0; i < header.TabCount; i++)
                {
                    header.SelectedIndex = i;
                    PelneNoApp.Pump(100);
                    XtraTabPage page = tabs.SelectedTabPage;
                    var area = new System.Drawing.Rectangle(0, header.Bottom, tabs.Width, tabs.Height - header.Bottom);
                    // The page fills the control below the header, its controls lie in it and an editor's text box fills the editor.
                    if (page.Bounds != area || page.Controls.Cast<Control>().Any(c => !page.ClientRectangle.Contains(c.Bounds))
                        || page.Controls.OfType<TextEdit>().Any(e => e.Controls.OfType<TextBox>().Single().Size != e.ClientSize))
                        misplaced.Add(f.Name + ": " + page.Text);
                }
                return DialogResult.Cancel;
            };
            using (var app = Start())
            {
                NewFile(app);
                Then<ObjectsManagerForm>(look);
                Open(app, "barEditObjects");
                Then<SettingsForm>(look);
                Open(app, "barEditSettings");
                Assert.Empty(misplaced);
                Finish(app);
            }
        }

        [Fact]
        public void MeasuringInstrumentsAddedWithTheNavigatorShowAgainAndAreOfferedToMeasurements()
        {
            using (var app = Start())
            {
                NewFile(app);
                Then<ObjectsManagerForm>(f =>
                {
                    Tab(f, "tabInstruments");
                    var instruments = Get<object>(f, "instrumentsEdit");
                    foreach (string serial in new[] { "SN-1", "SN-2" })
                    {
                        Navigate(Get<object>(instruments, "instrumentsNavigator"), "Append", true);
                        Type(Get<object>(instruments, "instrument"), "boxSerNum", serial);
                        Navigate(Get<object>(instruments, "instrumentsNavigator"), "EndEdit", true);
                    }
                    Press(f, "btnClose");
                    return null;
                });
                Open(app, "barEditObjects");
                string[] shown = null;
                Then<ObjectsManagerForm>(f =>
                {
                    Tab(f, "tabInstruments");
                    var list = PelneNoApp.All(Get<Control>(Get<object>(f, "instrumentsEdit"), "list")).OfType<ListBox>().Single();
                    shown = list.Items.Cast<object>().Select(list.GetItemText).ToArray();
                    Press(f, "btnClose");
                    return null;
                });
                Open(app, "barEditObjects");

                Assert.Equal(new[] { "Měřicí přístroj (SN-1)", "Měřicí přístroj (SN-2)" }, shown);
                // The list a measurement's instrument button offers.
                NHibernateHelper.OpenSession();
                Assert.Equal(new[] { "SN-1", "SN-2" }, MeasuringInstrumentDao.FindAllPublic().Cast<MeasuringInstrument>().Select(s => s.SerialNumber));
                Finish(app);
            }
        }

        [Fact]
        public void TheLastSupplierDeletedWithTheNavigatorLeavesAnEmptyListAndTheDialogOpen()
        {
            using (var app = Start())
            {
                NewFile(app);
                int left = -1, saved = -1;
                Then<ObjectsManagerForm>(f =>
                {
                    var suppliers = Get<object>(f, "suppliersEdit");
                    var navigator = Get<object>(suppliers, "suppliersNavigator");
                    foreach (string firm in new[] { "Alfa", "Beta" })
                    {
                        Navigate(navigator, "Append", true);
                        Type(Get<object>(suppliers, "supplier"), "firmTextBox", firm);
                        Type(Get<object>(suppliers, "supplier"), "iCOTextBox", "12345678");
                        Navigate(navigator, "EndEdit", true);
                    }
                    saved = SupplierDao.FindAllPublic().Count;
                    Navigate(navigator, "Remove", true);
                    Navigate(navigator, "Remove", true);
                    // On the empty list "-" and OK are offered no more: the clicks, and a name typed first, change nothing.
                    Navigate(navigator, "Remove", true);
                    Type(Get<object>(suppliers, "supplier"), "firmTextBox", "Gama");
                    Navigate(navigator, "EndEdit", true);
                    left = PelneNoApp.All(Get<Control>(suppliers, "list")).OfType<ListBox>().Single().Items.Count;
                    Press(f, "btnClose");
                    return null;
                });
                Open(app, "barEditObjects");

                Assert.Equal(2, saved);
                Assert.Equal(0, left);
                NHibernateHelper.OpenSession();
                Assert.Empty(SupplierDao.FindAllPublic());
                Finish(app);
            }
        }

        [Fact]
        public void ACustomersOwnSequenceNumbersItsEquipment()
        {
            using (var app = Start())
            {
                ChildForm child = NewFile(app);
                Customer first = Seed(child, "Alfa", "", false);
                var tree = Tree(child);
                Focus(tree, tree.Nodes[0]);
                Then<PopupEditForm>(p =>
                {
                    var view = Get<GridView>(p.Controls.OfType<SequencesEditControl>().Single(), "viewSequences");
                    view.FocusedRowHandle = 0;
                    view.SetFocusedRowCellValue("FormatString", "Z1-{0:000}");
                    Press(p, "btnOk");
                    return null;
                });
                Item(Get<TreeViewControl>(child, "treeViewControl1"), "barEditSequence");
                Check();

                NHibernateHelper.OpenSession();
                Customer other = CustomerDao.Create("Z0002");
                BrabeTroDao<Customer>.Save(other);
                Assert.Equal("Z1-001", EquipmentDao.GetNewId(null, CustomerDao.GetByIdText("Z0001")));
                Assert.Equal("Z1-002", EquipmentDao.GetNewId(null, CustomerDao.GetByIdText("Z0001")));
                Assert.Equal("000001", EquipmentDao.GetNewId(null, other));
                Assert.NotNull(new RevizeSequenceRepository().Get(RevizeSequenceType.Equipment, first));
                Finish(app);
            }
        }

        [Fact]
        public void SettingsChangeTheTreeColumnsAndTheTransferredFields()
        {
            using (var app = Start())
            {
                Seed(NewFile(app), "Alfa", "", true);
                NHibernateHelper.OpenSession();
                Equipment equipment = EquipmentDao.GetByIdText("E0001");
                equipment.SerialNumber = "SN-1";
                Assert.Equal("SN-1", RevizeNode.Create(equipment).Data[1]);
                Then<SettingsForm>(f =>
                {
                    Get<ComboBoxEdit>(f, "comboEquipmentSecond").SelectedIndex = (int)TreeViewColumnsEquipment.None;
                    var transfer = Get<CheckedListBoxControl>(f, "checkedListBoxCustomer");
                    transfer.Controls.OfType<CheckedListBox>().Single().SetItemChecked(0, false);
                    Press(f, "btnClose");
                    return null;
                });
                Open(app, "barEditSettings");

                Assert.Equal("Id,None", StartForm.Settings.Layout.ChildForm.TreeView.EquipColumns);
                Assert.Equal("", RevizeNode.Create(equipment).Data[1]);
                Assert.False(StartForm.Settings.ConnectionTransferSettings.TransferCustomer.Firm);
                Assert.True(StartForm.Settings.ConnectionTransferSettings.TransferCustomer.ICO);
                Finish(app);
            }
        }

        [Fact]
        public void UpdateDatabaseMergesAnotherOpenFileInTheChosenMode()
        {
            using (var app = Start())
            {
                ChildForm source = NewFile(app);
                // Fields never typed into are NULL: the source's note, the target's DIČ.
                Customer sourceCustomer = Seed(source, "Alfa", null, true);
                sourceCustomer.DIC = "CZ111";
                NHibernateHelper.Session.Flush();
                ChildForm target = NewFile(app);
                Seed(target, "Beta", "stará", false);
                var log = new List<string>();
                Func<int, Customer> merge = mode =>
                {
                    source.Activate();
                    PelneNoApp.Pump(200);
                    Then<DatabaseUpdateForm>(f =>
                    {
                        log.Add(Get<ListBoxControl>(f, "listBoxDatabases").SelectedItem == target ? "target" : "other");
                        Get<RadioGroup>(f, "radioMode").SelectedIndex = mode;
                        Press(f, "btnTest");
                        Press(f, "btnMerge");
                        log.Add(Get<MemoEdit>(f, "memoLog").Text);
                        Press(f, "btnClose");
                        return null;
                    });
                    Open(app, "barCommUpdate");
                    target.Activate();
                    PelneNoApp.Pump(200);
                    NHibernateHelper.OpenSession();
                    return CustomerDao.GetByIdText("Z0001");
                };

                // Special fills only what the target lacks.
                Customer c = merge(0);
                Assert.Equal("Beta", c.Firm);
                Assert.Equal("stará", c.Note);
                Assert.Equal("CZ111", c.DIC);
                Equipment e = EquipmentDao.GetByIdText("E0001");
                Assert.Equal("Dílna", e.Location.Name);
                Assert.Single(e.Measurements);
                Assert.Equal("target", log[0]);
                Assert.Contains("E0001", log[1]);
                // Update takes what the source has.
                c = merge(1);
                Assert.Equal("Alfa", c.Firm);
                Assert.Equal("stará", c.Note);
                // Overwrite takes everything, empty fields too.
                c = merge(2);
                Assert.Null(c.Note);
                Assert.Single(EquipmentDao.GetByIdText("E0001").Measurements);
                Finish(app);
            }
        }

        [Fact]
        public void F5MergesIntoTheChosenFileAfterItsTreeWasClickedInto()
        {
            using (var app = Start())
            {
                ChildForm source = NewFile(app);
                Seed(source, "Alfa", "", false);
                ChildForm target = NewFile(app);
                // The target's tree is clicked into before the user goes back to the source.
                PelneNoApp.User(Tree(target), Tree(target).ClientRectangle, "click 1");
                var tabs = PelneNoApp.All(app.Form).OfType<TabControl>().Single(t => t.Parent == app.Form);
                PelneNoApp.User(tabs, tabs.GetTabRect(0), "click 1");
                Then<DatabaseUpdateForm>(f =>
                {
                    foreach (string button in new[] { "btnTest", "btnMerge", "btnClose" })
                        PelneNoApp.User(Get<SimpleButton>(f, button), Get<SimpleButton>(f, button).ClientRectangle, "click 1");
                    return null;
                });
                PelneNoApp.User(Tree(source), Tree(source).ClientRectangle, "key F5");
                Check();
                // The user looks into the source and then into the target.
                PelneNoApp.User(tabs, tabs.GetTabRect(0), "click 1");
                PelneNoApp.User(tabs, tabs.GetTabRect(1), "click 1");
                NHibernateHelper.OpenSession();
                Assert.Equal("Alfa", CustomerDao.GetByIdText("Z0001")?.Firm);
                Finish(app);
            }
        }

        [Fact]
        public void AttachmentsOfAPlaceAreAddedAndRemovedAndThoseMarkedForPrintingCopiedToPrint()
        {
            string file = Path.Combine(Path.GetTempPath(), "Revize Dílny.txt");
            File.WriteAllText(file, "protokol");
            string other = Path.Combine(Path.GetTempPath(), "Fotka.txt");
            File.WriteAllText(other, "foto");
            using (var app = Start())
            {
                ChildForm child = NewFile(app);
                Seed(child, "Alfa", "", false);
                var tree = Tree(child);
                Focus(tree, tree.Nodes[0].Nodes[0]);
                var pane = Get<PlaceControl>(Get<TreeViewControl>(child, "treeViewControl1"), "placeControl1");
                Then<PopupEditForm>(p =>
                {
                    var attachments = p.Controls.OfType<AttachmentsControl>().Single();
                    var buttons = attachments.Controls.OfType<FlowLayoutPanel>().Single().Controls;
                    var list = attachments.Controls.OfType<ListView>().Single();
                    ThenFile(file);
                    ((SimpleButton)buttons[0]).PerformClick();
                    ThenFile(other);
                    ((SimpleButton)buttons[0]).PerformClick();
                    list.Items[1].Selected = true;
                    ((SimpleButton)buttons[3]).PerformClick();
                    list.Items[0].Checked = true;
                    Press(p, "btnOk");
                    return null;
                });
                Press(pane, "dropDownAttachements");
                Check();
                Press(pane, "btnOk");

                NHibernateHelper.OpenSession();
                Attachment stored = PlaceDao.GetPlacesByCustomer(CustomerDao.GetByIdText("Z0001"), "Name", true).Cast<Place>().Single().Attachments.Cast<Attachment>().Single();
                Assert.True(stored.AppendOnPrint);
                Assert.Equal("protokol", File.ReadAllText(child.Directory + stored.FullPath));

                // The folder is shown in explorer.exe: the stand-in, put on PATH as the README's Start line does.
                Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(Application.StartupPath, "../../../../stubs/explorer")) + ":" + Environment.GetEnvironmentVariable("PATH"));
                app.Click("barFilePrintAttachments");
                string print = Path.Combine(PelneNoApp.Storage, "Print");
                Assert.Equal("protokol", File.ReadAllText(Path.Combine(print, ("Place_" + stored.uid + "_Revize Dílny.txt").ToLower())));
                Finish(app);
            }
        }
    }
}

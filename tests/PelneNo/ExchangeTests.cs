using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BrabeTro;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using PelneNo.Components;
using PelneNo.Dao;
using PelneNo.Tests.Import;
using Xunit;

namespace PelneNo.Tests.PelneNo
{
    /// <summary>Import, export and printing of PelneNo, from the main window's menu.</summary>
    public class ExchangeTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "exchange-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            PelneNoApp.Forget();
        }

        /// <summary>A BrabeTro 1.6 backup: customer "Z1" with place "Hala" and count appliances "S1".., one measurement each.</summary>
        private string Backup(int count)
        {
            brabetroDS ds = Backup16.Globals();
            Backup16.Row(ds.ZAKAZNIK, "zakID", 1, "zakIDText", "Z1", "zakFirma", "Firma A");
            Backup16.Row(ds.STROM, "treeID", 1, "treeZakaznikID", 1, "treeText", "Hala");
            for (int i = 1; i <= count; i++)
                Backup16.Appliance(ds, i, "S" + i, 1, "Vrtačka " + i, 1);
            return Backup16.Write(ds, Path.Combine(dir, "rbk"), "1.6.0.0");
        }

        private static PelneNoApp Start() { return PelneNoApp.StartEmpty(); }

        /// <summary>Clicks the item; a file dialog is answered with the path, any other dialog with the answer.</summary>
        private static void Click(PelneNoApp app, string item, string path, DialogResult other = DialogResult.OK)
        {
            app.Dialogs.Clear();
            app.Answer = f => FileOr(f, path, other);
            app.Click(item);
        }

        private static DialogResult FileOr(Form f, string path, DialogResult other)
        {
            return f.GetType().Name == "DialogForm" && PelneNoApp.TypeFileName(f, path) ? DialogResult.OK : other;
        }

        /// <summary>File › Import › DB of a backup, then the tree with the customers selected.</summary>
        private void ImportBackup(PelneNoApp app, int count)
        {
            Click(app, "barFileImportDb", Backup(count));
            app.Click("barShowTree");
            app.Click("barEditSelectAll");
        }

        private static void Focus(PelneNoApp app, RevizeNodeType type)
        {
            TreeList tree = (TreeList)PelneNoApp.Field(PelneNoApp.Field(app.ActiveChild, "treeViewControl1"), "treeList1");
            tree.ExpandAll();
            TreeListNode node = All(tree.Nodes).First(n => ((RevizeNode)n.Tag).Entity == type);
            tree.SetFocusedNode(node);
            tree.Selection.Set(node);
        }

        private static IEnumerable<TreeListNode> All(TreeListNodes nodes)
        {
            foreach (TreeListNode n in nodes)
            {
                yield return n;
                foreach (TreeListNode c in All(n.Nodes)) yield return c;
            }
        }

        /// <summary>The open file's customers, places, equipment, measurements and values, as text.</summary>
        private static string Data(bool measurements = true, bool limits = true)
        {
            StringBuilder text = new StringBuilder();
            foreach (Customer c in CustomerDao.FindAll())
            {
                text.AppendFormat("{0} {1}\n", c.Id, c.Firm);
                foreach (Place p in c.RootPlaces)
                    DumpPlace(text, p, measurements, limits);
            }
            return text.ToString();
        }

        private static void DumpPlace(StringBuilder text, Place place, bool measurements, bool limits)
        {
            text.AppendFormat(" {0}\n", place.PathText);
            foreach (Place p in place.Childs)
                DumpPlace(text, p, measurements, limits);
            foreach (Equipment e in place.Equipments.Cast<Equipment>().OrderBy(e => e.Id))
            {
                text.AppendFormat("  {0} {1} {2}", e.Id, e.Name, e.RevisionInterval);
                foreach (MeasuredValue v in e.MeasuredValues.Values.Cast<MeasuredValue>().Where(v => limits).OrderBy(v => v.Key))
                    text.AppendFormat(" {0}[{1};{2}]", v.Key, v.LowerLimitText, v.UpperLimitText);
                text.Append("\n");
                foreach (Measurement m in e.Measurements.Cast<Measurement>().Where(m => measurements))
                {
                    text.AppendFormat("   {0:d} {1}", m.Date, m.Status);
                    foreach (MeasuredValue v in m.Values.Values.Cast<MeasuredValue>().Where(v => v.Measured).OrderBy(v => v.Key))
                        text.AppendFormat(" {0}={1}", v.Key, v.ValueText.Trim());
                    text.Append("\n");
                }
            }
        }

        [Fact]
        public void CsvExportedFromAFileIsImportedIntoAnother()
        {
            string csv = Path.Combine(dir, "export.csv");
            using (PelneNoApp app = Start())
            {
                ImportBackup(app, 3);
                // The file carries the customer's name only, and measured values without limits.
                string exported = Data(limits: false);
                Click(app, "barFileExportCsv", csv);
                Assert.Contains(app.Dialogs, d => d.Contains("Export do CSV byl dokončen"));
                Assert.Contains("Z1;\"Hala\";;;;\"S2\";\"Vrtačka 2, \"", File.ReadAllText(csv, Encoding.GetEncoding(1250)));

                app.Click("barFileNew");
                Click(app, "barFileImportCsv", csv);
                Assert.Equal(exported.Replace("Z1 Firma A", "Z1 "), Data(limits: false));

                // A file with some columns only changes these in the stored equipment.
                DateTime created = EquipmentDao.GetByIdText("S2").CreatedDate;
                File.WriteAllText(csv, "Id;Name\nS2;Bruska\n", Encoding.GetEncoding(1250));
                Click(app, "barFileImportCsv", csv);
                Assert.Equal(exported.Replace("Z1 Firma A", "Z1 ").Replace("Vrtačka 2, ", "Bruska"), Data(limits: false));
                Assert.Equal(created, EquipmentDao.GetByIdText("S2").CreatedDate);
            }
        }

        [Fact]
        public void BinaryImageSavedAndOpenedAgainGivesBackTheSameData()
        {
            string rev = Path.Combine(dir, "data.rev");
            using (PelneNoApp app = Start())
            {
                ImportBackup(app, 3);
                string saved = Data(false);
                DateTime written = DateTime.Now.AddSeconds(-1);
                Click(app, "barFileSaveBinary", rev);
                Assert.Contains(app.Dialogs, d => d.Contains("Data pro přístroj byla uložena"));
                RevexBinaryImport image = new RevexBinaryImport(app.ActiveChild);
                Assert.True(image.LoadFile(rev));
                Assert.InRange((DateTime)PelneNoApp.Field(image, "fileCreation"), written, DateTime.Now);

                Click(app, "barFileOpen", rev);
                Assert.Contains(app.Dialogs, d => d.StartsWith("InputDataForm"));
                // The image carries equipment and its limits, not measurements; the templates come first, as a customer of their own.
                Assert.EndsWith(saved, Data(false));
            }
        }

        [Fact]
        public void TheTransferDialogTakesOkAfterItsEmptySupplierListIsClosedByAClickOutside()
        {
            string rev = Path.Combine(dir, "data.rev");
            using (PelneNoApp app = Start())
            {
                ImportBackup(app, 1);
                string saved = Data(false);
                Click(app, "barFileSaveBinary", rev);
                // The dialog's own loop takes the input (it closes a drop-down on a click outside): every fifth
                // answer of the open dialog does the next step; a dialog still open after them is cancelled.
                Func<object, string, Control> get = (o, name) => (Control)PelneNoApp.Field(o, name);
                Action<Control, System.Drawing.Rectangle, string> user = (c, part, action) => PelneNoApp.User(c, part, action, 0);
                Action<Form> ok = f => user(get(f, "btnOk"), get(f, "btnOk").ClientRectangle, "click 1");
                int items = -1, answers = 0;
                var steps = new Queue<Action<Form>>(new Action<Form>[]
                {
                    f => { Control type = get(get(f, "measuringInstrumentControl1"), "boxType"); user(type, type.ClientRectangle, "click 1 type REVEX"); },
                    f => { Control serial = get(get(f, "measuringInstrumentControl1"), "boxSerNum"); user(serial, serial.ClientRectangle, "click 1 type 4711"); },
                    f => { Control c = get(f, "comboBoxSuplier"); user(c, new System.Drawing.Rectangle(c.Width - 8, c.Height / 2, 0, 0), "click 1"); },
                    f => { items = ((ComboBoxEdit)get(f, "comboBoxSuplier")).IsPopupOpen ? ((ListBox)PelneNoApp.Field(get(f, "comboBoxSuplier"), "list")).Items.Count : -1; ok(f); },
                    ok,
                    f => { },
                });
                app.Answer = f =>
                {
                    if (!(f is InputDataForm))
                        return FileOr(f, rev, DialogResult.OK);
                    if (steps.Count == 0)
                        return DialogResult.Cancel;
                    if (++answers % 5 == 0)
                        steps.Dequeue()(f);
                    return DialogResult.None;
                };
                app.Click("barFileOpen");

                Assert.Equal(0, items);
                Assert.Equal("REVEX", MeasuringInstrumentDao.FindBySerial("4711", false)?.Type);
                Assert.EndsWith(saved, Data(false));
            }
        }

        /// <summary>The texts of the rendered pages, and the watermark of each.</summary>
        private static List<string> Pages(DevExpress.XtraReports.UI.XtraReport report)
        {
            return report.Pages.Select(p => string.Join("|", ((IEnumerable)p.GetType().GetField("Items", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(p))
                .Cast<object>().Select(i => (string)i.GetType().GetField("Text").GetValue(i))) + "|watermark:" + p.Owner.Watermark.Text).ToList();
        }

        /// <summary>Does the action and returns the pages of the print preview it shows; a list of forms is answered with its first.</summary>
        private static List<string> Preview(PelneNoApp app, Action action)
        {
            List<string> pages = null;
            app.Answer = f =>
            {
                if (f.GetType().Name != "PreviewForm")
                    return DialogResult.OK;
                pages = Pages((DevExpress.XtraReports.UI.XtraReport)PelneNoApp.Field(f, "report"));
                return DialogResult.Cancel;
            };
            action();
            PelneNoApp.Pump(300);
            return pages;
        }

        [Fact]
        public void PrintPreviewAndPdfExportRenderTheFilesData()
        {
            string pdf = Path.Combine(dir, "list.pdf");
            using (PelneNoApp app = Start())
            {
                ImportBackup(app, 3);
                Focus(app, RevizeNodeType.Equipment);
                List<string> pages = Preview(app, () => app.Click("barFilePrintPreview"));
                Assert.Contains(pages, p => p.Contains("Vrtačka 1") && p.Contains("|Evidenční číslo: S1|") && p.EndsWith("watermark:DEMOVERZE programu BrabeTro"));
                // Select report: the first of the list, with the demo watermark too.
                pages = Preview(app, () => app.Click("barFilePrintSelect"));
                Assert.Contains(pages, p => p.Contains("Vrtačka 1") && p.EndsWith("watermark:DEMOVERZE programu BrabeTro"));

                Click(app, "barFilePrintToPrinter", null, DialogResult.Cancel);
                Assert.Contains("DialogForm: Print", app.Dialogs);

                Focus(app, RevizeNodeType.Customer);
                Click(app, "barFileExportPdf", pdf);
                string text = Encoding.ASCII.GetString(File.ReadAllBytes(pdf));
                Assert.StartsWith("%PDF", text);
                Assert.Matches(@"/Type\s*/Page\b", text);
            }
        }

        /// <summary>
        /// The folder where the stand-in printer, the cups-pdf queue (README), writes this user's jobs: its Out setting,
        /// where ${HOME} is the home folder in passwd, not $HOME.
        /// </summary>
        private static string PrinterFolder()
        {
            string user = Environment.UserName;
            string home = File.ReadLines("/etc/passwd").Select(l => l.Split(':')).First(f => f[0] == user)[5];
            return File.ReadLines("/etc/cups/cups-pdf.conf").Where(l => l.StartsWith("Out ")).Select(l => l.Substring(4).Trim())
                .DefaultIfEmpty("/var/spool/cups-pdf/${USER}").Last().Replace("${HOME}", home).Replace("${USER}", user);
        }

        private static string PdfText(string pdf)
        {
            using (var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }))
                return p.StandardOutput.ReadToEnd();
        }

        /// <summary>
        /// The text of the stand-in printer's PDF of a job sent after that time, which the queue writes a while after the job
        /// is sent: waited for until it holds the last text, then deleted.
        /// </summary>
        private static string PrintedText(DateTime sent, string last)
        {
            string folder = PrinterFolder(), pdf = null, text = "";
            for (int i = 0; i < 300 && !text.Contains(last); i++)
            {
                PelneNoApp.Pump(100);
                pdf = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) >= sent) : null;
                if (pdf != null)
                    text = PdfText(pdf);
            }
            Assert.NotNull(pdf);
            File.Delete(pdf);
            return text;
        }

        [Fact]
        public void PrintingToThePrinterWritesTheEquipmentsProtocol()
        {
            using (PelneNoApp app = Start())
            {
                ImportBackup(app, 3);
                Focus(app, RevizeNodeType.Equipment);
                DateTime printed = DateTime.Now.AddSeconds(-1);
                // The print dialog's own OK button is pressed (a dialog without one is answered OK).
                app.Answer = f =>
                {
                    Button ok = PelneNoApp.All(f).OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                    if (ok == null)
                        return DialogResult.OK;
                    ok.PerformClick();
                    return f.DialogResult;
                };
                app.Click("barFilePrintToPrinter");
                string text = PrintedText(printed, "S1");
                Assert.Contains("Firma A", text);
                Assert.Matches(@"Vrta\W*ka 1\b", text);
                Assert.Contains(": S1", text);
            }
        }

        [Fact]
        public void OpeningAFileWithDueRevisionsWritesTheirListAsPdfWhenTheSettingsAskForIt()
        {
            string file = Path.Combine(dir, "due.rvz");
            using (PelneNoApp app = Start())
            {
                // revised on 10.04.2025 every 12 months: both are due
                ImportBackup(app, 2);
                Click(app, "barFileSaveAs", file);
                app.Click("barFileClose");
                StartForm.Settings.CheckOnStartupSettings.BadRevisions.Check = true;
                StartForm.Settings.CheckOnStartupSettings.BadRevisions.GenerateList = true;
                DateTime opened = DateTime.Now.AddSeconds(-1);
                Click(app, "barFileOpen", file);
                // The list is then shown through the OS shell, which Mono 6.8 cannot do for a document (README).
                string pdf = Directory.GetFiles(Path.GetTempPath(), "*.pdf").Single(f => File.GetLastWriteTime(f) >= opened);
                string text = Encoding.ASCII.GetString(File.ReadAllBytes(pdf));
                File.Delete(pdf);
                Assert.StartsWith("%PDF", text);
                Assert.Matches(@"/Type\s*/Page\b", text);
            }
        }

        [Fact]
        public void ReportFormsAreCreatedCopiedRenamedDeletedReplacedAndExchanged()
        {
            string repx = Path.Combine(dir, "saved.repx");
            Directory.CreateDirectory(dir);
            using (PelneNoApp app = Start())
            {
                app.Click("barFileNew");
                string temp = (string)PelneNoApp.Field(app.ActiveChild, "tempDirectory");
                ReportsEditForm form = null;
                string name = null, file = repx, list = RepositoryHelper.Repository.Reports.GetDefault("DefaultList").Name;
                Action<string> select = n =>
                {
                    object control = PelneNoApp.Field(form, "reportListControl1");
                    ((DevExpress.XtraEditors.ListBoxControl)PelneNoApp.Field(control, "listBoxReports")).SelectedIndex =
                        ((IList)PelneNoApp.Field(control, "reports")).Cast<Report>().ToList().FindIndex(r => r.Name == n);
                };
                Action<string, string> press = (button, text) => { name = text; ((DevExpress.XtraEditors.SimpleButton)PelneNoApp.Field(form, button)).PerformClick(); };
                Action<string> item = i => ((DevExpress.XtraBars.BarItem)PelneNoApp.Field(form, i)).PerformClick();
                bool editable = true;
                Exception error = null;
                app.Answer = f =>
                {
                    if (f is ReportsEditForm)
                    {
                        if (form == null)
                        {
                            form = (ReportsEditForm)f;
                            form.BeginInvoke((Action)delegate
                            {
                                try
                                {
                                    editable = ((Control)PelneNoApp.Field(form, "btnEdit")).Enabled;
                                    press("btnNew", "Protokol A");
                                    select("Protokol A");
                                    press("btnCopy", "Protokol B");
                                    select("Protokol B");
                                    press("btnRename", "Protokol C");
                                    item("saveAsFileButtonItem");
                                    press("btnDelete", null);
                                    name = "Načtený";
                                    item("openFileButtonItem");
                                    select(list);
                                    press("btnReplace", null);
                                    select("Protokol A");
                                    item("exportBarButtonItem");
                                    item("importBarButtonItem");
                                    press("btnClose", null);
                                }
                                catch (Exception e)
                                {
                                    error = e;
                                    form.Close();
                                }
                            });
                        }
                        return DialogResult.None;
                    }
                    PopupEditForm popup = f as PopupEditForm;
                    if (popup != null)
                    {
                        // A name is typed; from a list of forms the one named "Protokol A" is chosen.
                        if (popup.Controls.OfType<TextInputControl>().Any())
                            popup.Data = name;
                        else
                            popup.Data = ((IList)PelneNoApp.Field(popup.Controls.OfType<ReportListControl>().Single(), "reports")).Cast<Report>().First(r => r.Name == "Protokol A");
                        return DialogResult.OK;
                    }
                    return FileOr(f, file, DialogResult.OK);
                };
                app.Click("barEditForms");
                for (int i = 0; i < 100 && form != null && form.Visible; i++)
                    PelneNoApp.Pump(100);

                Assert.Null(error);
                Assert.False(editable);
                Assert.Equal(File.ReadAllText(Path.Combine(Application.StartupPath, "Resources", "Reports", "new.repx")), File.ReadAllText(repx));
                List<string> names = ReportDao.FindAllPublic().Cast<Report>().Select(r => r.Name).ToList();
                Assert.Equal(2, names.Count(n => n == "Protokol A"));
                Assert.Contains("Načtený", names);
                Assert.DoesNotContain("Protokol B", names);
                Assert.DoesNotContain("Protokol C", names);
                Assert.True(File.Exists((temp + ReportDao.FindByName("Načtený", false).FullPath).Replace('\\', '/')));
                Assert.Equal("Protokol A", RepositoryHelper.Repository.Reports.GetDefault("DefaultList").Name);
                NHibernate.ISession global = NHibernateHelper.OpenConfigSession();
                Assert.Equal(1, global.CreateCriteria(typeof(Report)).List<Report>().Count(r => r.Name == "Protokol A"));
                global.Close();
            }
        }

        [Fact]
        public void RevisionPlannerWindowIsMovedByDraggingSavedWithOkAndReset()
        {
            using (PelneNoApp app = Start())
            {
                ImportBackup(app, 2);
                app.Click("barShowRevisionsTerms");
                Focus(app, RevizeNodeType.Customer);
                PelneNoApp.Pump(300);
                object planner = PelneNoApp.Field(PelneNoApp.Field(app.ActiveChild, "treeViewControl1"), "revisionPlanner1");
                DevExpress.XtraCharts.ChartControl chart = (DevExpress.XtraCharts.ChartControl)PelneNoApp.Field(planner, "chart");
                Func<string, DateTime> line = n => (DateTime)((DevExpress.XtraCharts.ConstantLine)PelneNoApp.Field(planner, n)).AxisValue;
                DateTime begin = line("RevisionBegin"), end = line("RevisionEnd");
                Assert.Equal(DateTime.Today, begin);

                DateTime from = begin.AddDays((end - begin).Days / 2);
                Mouse(chart, "OnMouseDown", from);
                Mouse(chart, "OnMouseMove", from.AddDays(7));
                Mouse(chart, "OnMouseUp", from.AddDays(7));
                Assert.Equal(begin.AddDays(7), line("RevisionBegin"));
                ((DevExpress.XtraBars.BarItem)PelneNoApp.Field(planner, "barOk")).PerformClick();

                NHibernateHelper.Session.Clear();
                foreach (Equipment e in EquipmentDao.GetAllEquipments())
                {
                    Assert.Equal(begin.AddDays(7), e.PlannedRevisionBegin);
                    Assert.Equal(end.AddDays(7), e.PlannedRevisionEnd);
                }
                List<string> pages = Preview(app, () => ((DevExpress.XtraBars.BarItem)PelneNoApp.Field(planner, "barPrint")).PerformClick());
                Assert.Contains(pages, p => p.StartsWith("Plán revizí|Firma A") && p.Contains("|S1|") && p.Contains("|S2|"));
                // Printed from the preview with its Tisk button and the print dialog's OK, each date is whole, the bold Příští one too.
                bool printing = false, printed = false;
                app.Answer = f =>
                {
                    Button ok = PelneNoApp.All(f).OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                    if (ok != null)
                    {
                        ok.PerformClick();
                        printed = true;
                        return f.DialogResult;
                    }
                    if (printed)
                        return DialogResult.Cancel;
                    var tools = PelneNoApp.All(f).OfType<ToolStrip>().Single();
                    if (!printing)
                        PelneNoApp.User(tools, tools.Items.Cast<ToolStripItem>().Single(i => i.Text.StartsWith("Tisk")).Bounds, "click 1", 0);
                    printing = true;
                    return DialogResult.None;
                };
                DateTime sent = DateTime.Now.AddSeconds(-1);
                ((DevExpress.XtraBars.BarItem)PelneNoApp.Field(planner, "barPrint")).PerformClick();
                string text = PrintedText(sent, "S2");
                foreach (Equipment e in EquipmentDao.GetAllEquipments())
                {
                    Assert.Contains(e.Revision.Value.ToShortDateString(), text);
                    Assert.Contains(e.NextRevision.ToShortDateString(), text);
                }
                ((DevExpress.XtraBars.BarItem)PelneNoApp.Field(planner, "barReset")).PerformClick();
                Assert.Equal(DateTime.Today, line("RevisionBegin"));
            }
        }

        /// <summary>Sends a mouse event with the left button at the chart's point of that date.</summary>
        private static void Mouse(DevExpress.XtraCharts.ChartControl chart, string handler, DateTime date)
        {
            DevExpress.XtraCharts.GanttDiagram diagram = (DevExpress.XtraCharts.GanttDiagram)chart.Diagram;
            System.Drawing.Rectangle pane = (System.Drawing.Rectangle)PelneNoApp.Field(diagram.DefaultPane, "lastMappingBounds");
            double min = diagram.AxisY.Range.MinValueInternal, max = diagram.AxisY.Range.MaxValueInternal;
            int x = pane.Left + (int)Math.Round((date.ToOADate() - min) * pane.Width / (max - min));
            typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, pane.Top + pane.Height / 2, 0) });
        }

        [Fact]
        public void CsvImportStopsAtAMalformedLineWithAMessageNamingIt()
        {
            string csv = Path.Combine(dir, "bad.csv");
            Directory.CreateDirectory(dir);
            File.WriteAllText(csv, "Id;Name;Foo\nA1;Jedna;\nA2;Dva;x\nA3;Tři;\n", Encoding.GetEncoding(1250));
            using (PelneNoApp app = Start())
            {
                Click(app, "barFileImportCsv", csv);
                Assert.Contains(app.Dialogs, d => d.Contains("Import byl zastaven na řádku: 2 sloupec 2."));
                Assert.NotNull(EquipmentDao.GetByIdText("A1"));
                Assert.Null(EquipmentDao.GetByIdText("A2"));
                Assert.Null(EquipmentDao.GetByIdText("A3"));
            }
        }

        private static void Field(List<byte> image, byte code, string text)
        {
            image.Add(code);
            image.AddRange(Encoding.GetEncoding(1250).GetBytes(text));
            image.Add(0);
        }

        [Fact]
        public void BinaryBlocksNestCustomersPlacesEquipmentMeasurementsInspectorsAndTheInstrument()
        {
            List<byte> image = new List<byte> { 0x01, 0x02 };
            Field(image, 0x30, "C1");
            Field(image, 0x31, "Firma");
            image.Add(0x03);
            Field(image, 0x20, "Hala");
            image.Add(0x04);
            Field(image, 0x50, "E1");
            Field(image, 0x51, "Vrtačka");
            // interval 12 months, 10.04.2025 08:30:00 packed in four bytes, inspector 0
            image.AddRange(new byte[] { 0x5A, 12, 0x5B, 0x80, 0x87, 0x14, 0x65, 0x5C, 0, 0xF4, 0xF3, 0x04 });
            Field(image, 0x50, "e1");
            image.AddRange(new byte[] { 0xF4, 0xF2, 0xF1, 0x07, 0x08 });
            Field(image, 0x70, "Jan");
            Field(image, 0x71, "Novák");
            Field(image, 0x72, "L1");
            image.AddRange(new byte[] { 0xF8, 0xF7, 0x09 });
            Field(image, 0x74, "REVEXprofi");
            Field(image, 0x75, "1234");
            image.AddRange(new byte[] { 0xF9, 0 });
            using (PelneNoApp app = Start())
            {
                RevexBinaryImport import = new RevexBinaryImport(null);
                import.LoadData(image.ToArray(), image.Count);
                import.DecodeData();

                Customer customer = (Customer)import.GetCustomers().Cast<object>().Single();
                Assert.Equal("C1 Firma", customer.Id + " " + customer.Firm);
                Place hall = customer.RootPlaces.Cast<Place>().First(), rest = customer.RootPlaces.Cast<Place>().Last();
                Equipment drill = (Equipment)hall.Equipments[0];
                Assert.Equal("Hala E1 Vrtačka 12", hall.Name + " " + drill.Id + " " + drill.Name + " " + drill.RevisionInterval);
                Measurement measurement = (Measurement)drill.Measurements[0];
                Assert.Equal(new DateTime(2025, 4, 10, 8, 30, 0), measurement.Date);
                Assert.Equal("L1", measurement.Inspector.LicenseNumber);
                Assert.Equal("UNKNOWN-EQUIPMENTS e1--001", rest.Name + " " + ((Equipment)rest.Equipments[0]).Id);
                Assert.Equal("1234", import.GetMeasuringInstruments().Single().SerialNumber);

                // Two places "A" in the place "Hala", each with equipment: the second one's equipment joins the first.
                image = new List<byte> { 0x01, 0x02 };
                Field(image, 0x30, "C2");
                image.Add(0x03);
                Field(image, 0x20, "Hala");
                foreach (string id in new[] { "E3", "E4" })
                {
                    image.Add(0x03);
                    Field(image, 0x20, "A");
                    image.Add(0x04);
                    Field(image, 0x50, id);
                    image.AddRange(new byte[] { 0xF4, 0xF3 });
                }
                image.AddRange(new byte[] { 0xF3, 0xF2, 0xF1, 0 });
                import = new RevexBinaryImport(null);
                import.LoadData(image.ToArray(), image.Count);
                import.DecodeData();
                Place a = ((Place)((Customer)import.GetCustomers().Cast<object>().Single()).RootPlaces[0]).Childs.Cast<Place>().Single();
                Assert.Equal(new[] { "E3", "E4" }, a.Equipments.Cast<Equipment>().Select(e => e.Id));
            }
        }

        [Fact]
        public void DemoModeStopsTheBackupImportAtTenAppliancesAndTheBinaryImageAtTenEquipment()
        {
            string rev = Path.Combine(dir, "demo.rev");
            using (PelneNoApp app = Start())
            {
                ImportBackup(app, 12);
                Assert.Equal(10, EquipmentDao.GetAllEquipments().Count);
                Click(app, "barFileSaveBinary", rev);
                Click(app, "barFileOpen", rev);
                // the two templates count among the ten
                Assert.Equal(8, CustomerDao.GetByIdText("Z1").RootPlaces.Cast<Place>().Single().Equipments.Count);
            }
        }
    }
}

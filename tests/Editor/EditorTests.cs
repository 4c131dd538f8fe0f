extern alias editor;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrabeTro;
using Xunit;
using ed = editor::BrabeTro;

namespace PelneNo.Tests.Editor
{
    public class EditorTests
    {
        [Fact]
        public void StartShowsTheTreeAndThePanelOfTheSelectedNode() { EditorProcess.Run(nameof(StartShowsTheTreeAndThePanelOfTheSelectedNodeScenario)); }

        public static void StartShowsTheTreeAndThePanelOfTheSelectedNodeScenario()
        {
            using (var s = new EditorSession(EditorSession.Seed))
            {
                Assert.Equal("BrabeTro", s.Form.Text);
                Assert.Equal("Z1", s.Form.treeView1.Nodes[0].Text);
                Assert.Equal("2024-01-05", s.Node("M1").Text);
                Assert.Same(s.Node("S1"), s.Node("P1").Parent);

                s.Select("P2");
                Assert.True(s.Get<Panel>("panelSpotrebic").Visible);
                Assert.Equal("A2", s.Get<TextBox>("textBoxSpo1").Text);
                Assert.False(s.Get<Panel>("panelZakaznik").Visible);
            }
        }

        [Fact]
        public void InsertEditSaveAndDelete() { EditorProcess.Run(nameof(InsertEditSaveAndDeleteScenario)); }

        public static void InsertEditSaveAndDeleteScenario()
        {
            using (var s = new EditorSession())
            {
                s.Call("InsertZakaznik");
                s.Get<TextBox>("textBoxZak1").Text = "ZAK-7";
                s.Click("buttonZak1_Click");
                s.Call("InsertSlozka");
                s.Call("InsertSpotrebic");
                s.Get<TextBox>("textBoxSpo14").Text = "Kávovar";
                s.Click("uložitToolStripMenuItem_Click");
                s.Call("InsertMereni");
                s.Get<TextBox>("merRpTextBox").Text = "0.15";
                s.Get<DateTimePicker>("datePickerMer1").Value = new DateTime(2025, 5, 15);
                s.Click("buttonMer1_Click");

                brabetroDS stored = EditorSession.Stored();
                Assert.Equal("ZAK-7", stored.ZAKAZNIK.Rows[0]["zakIDText"]);
                Assert.Equal("Nová složka", stored.STROM.Rows[0]["treeText"]);
                Assert.Equal("Kávovar", stored.SPOTREBIC.Rows[0]["spoNazev"]);
                Assert.Equal("0.15", stored.MERENI.Rows[0]["merRp"]);
                Assert.Equal(stored.MERENI.Rows[0]["merID"], stored.SPOTREBIC.Rows[0]["spoMereniID"]);
                Assert.Equal("[1] Kávovar", s.Form.treeView1.Nodes[0].Nodes[0].Nodes[0].Text);

                // The appliance's panel shows the revision its new measurement gave it, and Editovat › Uložit keeps it.
                PelneNo.PelneNoApp.User(s.Form.treeView1, s.Form.treeView1.Nodes[0].Nodes[0].Nodes[0].Bounds, "click 1");
                Assert.Equal(new DateTime(2025, 5, 15), s.Get<DateTimePicker>("datePickerSpo1").Value.Date);
                Button edit = s.Get<Button>("buttonSpo1");
                PelneNo.PelneNoApp.User(edit, edit.ClientRectangle, "click 1");
                PelneNo.PelneNoApp.User(edit, edit.ClientRectangle, "click 1");
                Assert.Equal(new DateTime(2026, 5, 15), EditorSession.Stored().SPOTREBIC.Rows[0]["spoRevizenext"]);

                s.Select(s.Form.treeView1.Nodes[0].Name);
                EditorSession.Answer<Form>(DialogResult.Yes);
                s.Click("zrušPoložkuToolStripMenuItem_Click");
                stored = EditorSession.Stored();
                Assert.Equal(0, stored.ZAKAZNIK.Count + stored.STROM.Count + stored.SPOTREBIC.Count + stored.MERENI.Count);
                Assert.Empty(s.Form.treeView1.Nodes);
                Assert.Empty(s.Unanswered);
            }
        }

        [Fact]
        public void CopyCutPasteAndMultiply() { EditorProcess.Run(nameof(CopyCutPasteAndMultiplyScenario)); }

        public static void CopyCutPasteAndMultiplyScenario()
        {
            using (var s = new EditorSession(EditorSession.Seed))
            {
                s.Select("Z1");
                s.Call("InsertSlozka");
                string target = "S" + s.Data.STROM.Select("treeText = 'Nová složka'")[0]["treeID"];

                s.Select("P1");
                s.Click("vyjmoutMenuItem_Click");
                s.Select(target);
                s.Click("vložitMenuItem_Click");
                Assert.Equal(Convert.ToInt32(target.Substring(1)), EditorSession.Stored().SPOTREBIC.FindByspoID(1).spoStromID);
                Assert.Equal(target, s.Node("P1").Parent.Name);

                s.Select("P1");
                EditorSession.Answer<ed.CopyForm>(f => { f.textSpoID.Text = "A1"; f.textSpoCount.Text = "2"; f.DialogResult = DialogResult.OK; });
                s.Click("namnožitMenuItem_Click");
                var ids = EditorSession.Stored().SPOTREBIC.Select("spoStromID = " + target.Substring(1), "spoIDText").Select(r => r["spoIDText"]);
                Assert.Equal(new object[] { "A1", "A2", "A3" }, ids);

                // The copies are numbered after the given ID, one for each copy asked for.
                EditorSession.Answer<ed.CopyForm>(f => { f.textSpoID.Text = "B1"; f.textSpoCount.Text = "1"; f.DialogResult = DialogResult.OK; });
                s.Click("namnožitMenuItem_Click");
                ids = EditorSession.Stored().SPOTREBIC.Select("spoStromID = " + target.Substring(1), "spoIDText").Select(r => r["spoIDText"]);
                Assert.Equal(new object[] { "A1", "A2", "A3", "B2" }, ids);
                Assert.Empty(s.Unanswered);
            }
        }

        [Fact]
        public void BackupAndRestore() { EditorProcess.Run(nameof(BackupAndRestoreScenario)); }

        public static void BackupAndRestoreScenario()
        {
            using (var s = new EditorSession(EditorSession.Seed))
            {
                EditorSession.Answer<Form>(DialogResult.OK);
                EditorSession.Answer<Form>(DialogResult.OK);
                s.Click("backupToolStripMenuItem_Click");
                string backup = Directory.GetFiles(Path.Combine(EditorSession.Dir, "backup"), "*.rbk").Single();

                s.Select("Z1");
                EditorSession.Answer<Form>(DialogResult.Yes);
                s.Click("zrušPoložkuToolStripMenuItem_Click");
                Assert.Equal(0, EditorSession.Stored().ZAKAZNIK.Count);

                // Obnova restores through the same data source and then restarts the program.
                s.Form.BrabeTroData.Restore(backup);
                s.Form.Close();
                s.Start();
                Assert.Equal("Vrtačka", s.Data.SPOTREBIC.FindByspoID(1)["spoNazev"]);
                Assert.Equal("Z1", s.Form.treeView1.Nodes[0].Text);
            }
        }

        [Fact]
        public void ExportForRevizeViewAndOpenIt() { EditorProcess.Run(nameof(ExportForRevizeViewAndOpenItScenario)); }

        public static void ExportForRevizeViewAndOpenItScenario()
        {
            using (var s = new EditorSession(EditorSession.Seed))
            {
                string file = ExportForRevizeView(s);
                s.Data.SPOTREBIC.FindByspoID(2)["spoNazev"] = "změněno";
                EditorSession.AnswerFile(file);
                s.Click("otevritMenuItem_Click");
                Assert.Equal("Pila", s.Data.SPOTREBIC.FindByspoID(2)["spoNazev"]);
                Assert.Equal(2, s.Data.SPOTREBIC.Count);
                Assert.Equal("[A2] Pila", s.Node("P2").Text);
                File.Delete(file);
                Assert.Empty(s.Unanswered);
            }
        }

        /// <summary>Export pro REVIZEview of the first customer; returns the file.</summary>
        private static string ExportForRevizeView(EditorSession s)
        {
            string file = Path.Combine(Path.GetTempPath(), "editor-test.revize");
            EditorSession.Answer<ed.ExportProhlizecForm>(f =>
            {
                f.listZakaznici.SetItemChecked(0, true);
                f.textFile.Text = file;
                f.DialogResult = DialogResult.OK;
            });
            EditorSession.Answer<Form>(DialogResult.OK);
            s.Click("exportRevizeViewMenuItem_Click");
            return file;
        }

        [Fact]
        public void OpenedRevizeFileIsOnlyViewed() { EditorProcess.Run(nameof(OpenedRevizeFileIsOnlyViewedScenario)); }

        public static void OpenedRevizeFileIsOnlyViewedScenario()
        {
            using (var s = new EditorSession(EditorSession.Seed))
            {
                string file = ExportForRevizeView(s);
                // The customer is changed in the database after the export.
                Button edit = s.Get<Button>("buttonZak1");
                TextBox firma = s.Get<TextBox>("textBoxZak2");
                edit.PerformClick();
                firma.Text = "Nová firma";
                edit.PerformClick();

                EditorSession.AnswerFile(file);
                s.Click("otevritMenuItem_Click");
                Assert.Equal("Firma", firma.Text);
                edit.PerformClick();
                Assert.True(firma.ReadOnly);
                firma.Text = "Jiná firma";
                edit.PerformClick();
                EditorSession.Answer<Form>(DialogResult.Yes);
                s.Click("zrušPoložkuToolStripMenuItem_Click");
                brabetroDS stored = EditorSession.Stored();
                Assert.Equal(1, stored.ZAKAZNIK.Count);
                Assert.Equal("Nová firma", stored.ZAKAZNIK.Rows[0]["zakFirma"]);
                File.Delete(file);
                Assert.Empty(s.Unanswered);
            }
        }

        [Fact]
        public void OpenedRevizeFileOffersNoCommandThatChangesData() { EditorProcess.Run(nameof(OpenedRevizeFileOffersNoCommandThatChangesDataScenario)); }

        public static void OpenedRevizeFileOffersNoCommandThatChangesDataScenario()
        {
            using (var s = new EditorSession(EditorSession.Seed))
            {
                string file = ExportForRevizeView(s);
                Action<ToolStrip, string> click = (strip, item) => PelneNo.PelneNoApp.User(strip, s.Get<ToolStripItem>(item).Bounds, "click 1");
                var menu = s.Get<MenuStrip>("menuRevizeView");
                EditorSession.AnswerFile(file);
                click(menu, "souborToolStripMenuItem1");
                click(s.Get<ToolStripMenuItem>("souborToolStripMenuItem1").DropDown, "otevřítToolStripMenuItem");
                s.Select("P1");
                PelneNo.PelneNoApp.User(s.Form.treeView1, s.Node("P1").Bounds, "click --repeat 2 1");
                click(menu, "úpravyToolStripMenuItem");
                click(s.Get<ToolStripMenuItem>("úpravyToolStripMenuItem").DropDown, "zrušPoložkuToolStripMenuItem");
                Assert.Empty(s.Unanswered);
                // A disabled item leaves its menu open: the user closes it.
                click(menu, "úpravyToolStripMenuItem");
                PelneNo.PelneNoApp.User(s.Form.treeView1, s.Node("P1").Bounds, "click 3");
                var popup = s.Get<ContextMenuStrip>("contextMenuStrip1");
                Assert.True(popup.Visible);
                click(popup, "spotřebičpopMenu");
                Assert.Equal(2, s.Data.SPOTREBIC.Count);
                string[] changing = { "uložitToolStripMenuItem", "restoreToolStripMenuItem", "importExportToolStripMenuItem", "zrušPoložkuToolStripMenuItem",
                    "vyjmoutMenuItem", "kopMenuItem", "vložitMenuItem", "spotřebičToolStripMenuItem", "měřeníToolStripMenuItem", "namnožitMenuItem",
                    "vložitToolStripMenuItem", "nástrojeToolStripMenuItem", "zakPopMenu", "složkuPopMenu", "spotřebičpopMenu", "měřeníPopMenu",
                    "kopPopMenu", "vyjmoutPopMenu", "vložitPopMenu" };
                Assert.Empty(changing.Where(n => s.Get<ToolStripItem>(n).Enabled));
                Assert.False(s.Get<Button>("buttonMZ").Enabled);
                Assert.True(s.Get<ToolStripItem>("vyhledatPopMenuItem").Enabled && s.Get<ToolStripItem>("exportCSVMenuItem").Enabled);
                File.Delete(file);
            }
        }

        [Fact]
        public void ExportForRevizeViewOfAMeasurementWithoutInstrument() { EditorProcess.Run(nameof(ExportForRevizeViewOfAMeasurementWithoutInstrumentScenario)); }

        public static void ExportForRevizeViewOfAMeasurementWithoutInstrumentScenario()
        {
            // A new database has no instrument, technician or supplier to pick for the measurement.
            using (var s = new EditorSession())
            {
                s.Call("InsertZakaznik");
                s.Click("buttonZak1_Click");
                s.Call("InsertSlozka");
                s.Call("InsertSpotrebic");
                s.Click("buttonSpo1_Click");
                s.Call("InsertMereni");
                s.Click("buttonMer1_Click");
                Assert.Equal(DBNull.Value, EditorSession.Stored().MERENI.Rows[0]["merSerNo"]);

                string file = ExportForRevizeView(s);
                Assert.True(File.Exists(file));
                File.Delete(file);
            }
        }

        [Fact]
        public void ExportCsvOfAFolder() { EditorProcess.Run(nameof(ExportCsvOfAFolderScenario)); }

        public static void ExportCsvOfAFolderScenario()
        {
            using (var s = new EditorSession(EditorSession.Seed))
            {
                string file = Path.Combine(Path.GetTempPath(), "editor-test.csv");
                s.Select("S1");
                EditorSession.AnswerFile(file);
                EditorSession.Answer<Form>(DialogResult.OK);
                s.Click("exportCSVMenuItem_Click");
                string[] lines = File.ReadAllLines(file, System.Text.Encoding.Default);
                Assert.Equal(3, lines.Length);
                Assert.StartsWith("\"spoID\";\"spoIDText\"", lines[0]);
                Assert.Contains("\"A1\"", lines[1]);
                Assert.Contains("\"0.1\"", lines[1]);
                File.Delete(file);
            }
        }

        [Fact]
        public void ImportFromR2051() { EditorProcess.Run(nameof(ImportFromR2051Scenario)); }

        public static void ImportFromR2051Scenario()
        {
            string data = Path.Combine(Path.GetTempPath(), "r2051-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            Action<string, string> csv = (name, text) => File.WriteAllText(Path.Combine(data, name), text, System.Text.Encoding.Default);
            csv("cust.csv", "ID;Jmeno;Prijmeni;Firma;Ulice;Mesto;PSC;ICO;DIC;Telefon1;Telefon2;Fax;Email;Klic\n0042;Jan;Dvořák;Pekárna;Hlavní 1;Brno;60200;1;2;3;4;5;a@b.cz;7\n");
            string meas = "Datum;Ubytek;Rp;Rp10a;Riso;Inahr;Ipe;IpeInv;ExtI;Spotreba;Iroz;IrozInv;Mereni;MVysl;Prohlidka;PVysl;ZkChod;ZVysl;Uriso;Prurez";
            csv("Device.csv", "ID;klic_cust;klic;Provoz;Budova;Odd;Mistnost;RInterval;Trida;Znacka;Druh;RVyr;Revize;InvC;VyrC;Skup;IJmen;UJmen;PJmen;ZCelk;" + meas +
                "\n007;7;D1;Výroba;Hala;;;12;I;Mixér;;2001;1.2.2024;;;;;;;1;1.2.2024;True;0.2;0.1;5;0;0;0;False;100;0;0;True;True;True;True;True;True;500;1.5\n");
            csv("MeasVal.csv", "klic_device;" + meas + "\nD1;15.5.2023;True;0.3;0.1;5;0;0;0;False;100;0;0;True;True;True;True;True;True;500;1.5\n");
            csv("Pristroj.csv", "TypPristroje;VyrobniCislo;CisloKalibracnihoListu;PlatnostKalListu\nREVEXprofi;99;K9;2026\n");
            csv("Firma.csv", "Firma;Jmeno;Prijmeni;Ulice;Mesto;PSC;Telefon;ICO;DIC\nRevize;Petr;Malý;;;;;;\n");
            csv("RTechnik.csv", "Jmeno;Prijmeni;EvidencniCislo\nPetr;Malý;E9\n");
            using (var s = new EditorSession(EditorSession.Seed))
            {
                EditorSession.Answer<ed.ImportR2051Form>(f =>
                {
                    EditorSession.Field<TextBox>(f, "textBoxDir").Text = data;
                    EditorSession.Answer<ed.MereniInputForm>(DialogResult.OK);
                    EditorSession.Field<Button>(f, "button3").PerformClick();
                });
                EditorSession.Answer<Form>(DialogResult.OK);
                s.Click("importExportToolStripMenuItem_Click");

                brabetroDS stored = EditorSession.Stored();
                Assert.Equal(1, stored.ZAKAZNIK.Count);
                Assert.Equal("42", stored.ZAKAZNIK.Rows[0]["zakIDText"]);
                Assert.Equal(new[] { "Hala", "Výroba" }, stored.STROM.Select("", "treeText").Select(r => (string)r["treeText"]));
                Assert.Equal(1, stored.SPOTREBIC.Count);
                Assert.Equal("7", stored.SPOTREBIC.Rows[0]["spoIDText"]);
                // The device writes dates as d.M.yyyy (the Czech culture the programs run under).
                Assert.Equal(new[] { new DateTime(2023, 5, 15), new DateTime(2024, 2, 1) }, stored.MERENI.Select("", "merDatmer").Select(r => (DateTime)r["merDatmer"]));
                Assert.Equal((byte)1, stored.MERENI.Rows[0]["merTechnikID"]);
                Assert.Equal("[7] Mixér", s.Node("P" + stored.SPOTREBIC.Rows[0]["spoID"]).Text);
                // The measurement taken from Device.csv (ZCelk 1: its appliance checks limits) is shown when clicked.
                TreeNode device = s.Node("M" + stored.MERENI.Select("merDatmer = #2/1/2024#")[0]["merID"]);
                device.EnsureVisible();
                PelneNo.PelneNoApp.User(s.Form.treeView1, device.Bounds, "click 1");
                Assert.Same(device, s.Form.treeView1.SelectedNode);
                Assert.Equal("0.2", s.Get<TextBox>("merRpTextBox").Text);
                Assert.Empty(s.Unanswered);
            }
            Directory.Delete(data, true);
        }

        [Fact]
        public void SearchForExpiredAppliances() { EditorProcess.Run(nameof(SearchForExpiredAppliancesScenario)); }

        public static void SearchForExpiredAppliancesScenario()
        {
            using (var s = new EditorSession(EditorSession.Seed))
            {
                s.Select("S1");
                int[] found = null;
                EditorSession.Answer<ed.VyhledatProsleForm>(f =>
                {
                    f.datePicker.Value = new DateTime(2026, 1, 1);
                    EditorSession.Answer<ed.SearchViewForm>(v =>
                    {
                        found = ((System.Data.DataTable)v.gridFound.DataSource).Rows.Cast<System.Data.DataRow>().Select(r => (int)r["spoID"]).ToArray();
                        // A double-click on a row selects its appliance in the tree behind the dialog.
                        PelneNo.PelneNoApp.User(v.gridFound, v.gridFound.GetCellDisplayRectangle(1, 0, false), "click --repeat 2 1");
                        v.DialogResult = DialogResult.OK;
                    });
                    f.DialogResult = DialogResult.OK;
                });
                s.Click("vyhledatExpirovaneMenuItem_Click");
                Assert.Equal(new[] { 1 }, found);
                Assert.Equal("P1", s.Form.treeView1.SelectedNode.Name);
                Assert.True(s.Get<ToolStripItem>("vložitToolStripMenuItem").Enabled && s.Get<ToolStripItem>("nástrojeToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void NewFoldersRenumberTheTree() { EditorProcess.Run(nameof(NewFoldersRenumberTheTreeScenario)); }

        public static void NewFoldersRenumberTheTreeScenario()
        {
            using (var s = new EditorSession(EditorSession.Seed))
            {
                s.Select("Z1");
                s.Call("InsertSlozka");
                TreeNode sub = s.Form.treeView1.SelNode;
                s.Get<TextBox>("textBoxSlo1").Text = "Archiv";
                s.Click("buttonSlo1_Click");
                s.Call("InsertSlozka");
                brabetroDS.STROMRow leaf = EditorSession.Stored().STROM.FindBytreeID(Convert.ToInt32(s.Form.treeView1.SelNode.Name.Substring(1)));
                brabetroDS.STROMRow archiv = EditorSession.Stored().STROM.FindBytreeID(Convert.ToInt32(sub.Name.Substring(1)));
                brabetroDS.STROMRow dilna = EditorSession.Stored().STROM.FindBytreeID(1);
                // Siblings in name order, a folder enclosing its subfolder.
                Assert.Equal(new[] { 1, 4, 5, 6 }, new[] { archiv.treeLeft, archiv.treeRight, dilna.treeLeft, dilna.treeRight });
                Assert.Equal(new[] { 2, 3 }, new[] { leaf.treeLeft, leaf.treeRight });
            }
        }

        [Fact]
        public void TheTreeSortedBySouborUlozitIsClickedWhereItIsDrawn() { EditorProcess.Run(nameof(TheTreeSortedBySouborUlozitIsClickedWhereItIsDrawnScenario)); }

        public static void TheTreeSortedBySouborUlozitIsClickedWhereItIsDrawnScenario()
        {
            using (var s = new EditorSession(EditorSession.Seed))
            {
                Action<ToolStrip, string> click = (strip, item) => PelneNo.PelneNoApp.User(strip, s.Get<ToolStripItem>(item).Bounds, "click 1");
                var menu = s.Get<MenuStrip>("menuRevizeView");
                PelneNo.PelneNoApp.User(s.Form.treeView1, s.Node("P2").Bounds, "click 1");
                click(menu, "vložitToolStripMenuItem");
                click(s.Get<ToolStripMenuItem>("vložitToolStripMenuItem").DropDown, "slozkaToolStripMenuItem");
                TreeNode folder = s.Form.treeView1.SelNode;
                // Named so, the new folder moves from below the appliances to above Dílna when the tree is sorted.
                s.Get<TextBox>("textBoxSlo1").Text = "Archiv";
                Button ok = s.Get<Button>("buttonSlo1");
                PelneNo.PelneNoApp.User(ok, ok.ClientRectangle, "click 1");
                click(menu, "souborToolStripMenuItem1");
                click(s.Get<ToolStripMenuItem>("souborToolStripMenuItem1").DropDown, "uložitToolStripMenuItem");
                foreach (TreeNode node in new[] { s.Node("S1"), folder })
                {
                    PelneNo.PelneNoApp.User(s.Form.treeView1, node.Bounds, "click 1");
                    Assert.Same(node, s.Form.treeView1.SelNode);
                }
            }
        }

        [Fact]
        public void DuplicateApplianceIdIsRefused() { EditorProcess.Run(nameof(DuplicateApplianceIdIsRefusedScenario)); }

        public static void DuplicateApplianceIdIsRefusedScenario()
        {
            using (var s = new EditorSession(EditorSession.Seed))
            {
                s.Select("P2");
                s.Call("StartEdit", "P2");
                s.Get<TextBox>("textBoxSpo1").Text = "A1";
                s.Get<TextBox>("textBoxSpo14").Text = "Pila 2";
                string message = null;
                EditorSession.Answer<Form>(f => { message = f.Text; f.DialogResult = DialogResult.OK; });
                s.Click("buttonSpo1_Click");
                Assert.Equal("Chyba", message);
                Assert.Equal("A2", EditorSession.Stored().SPOTREBIC.FindByspoID(2).spoIDText);
                Assert.Equal("Pila 2", EditorSession.Stored().SPOTREBIC.FindByspoID(2)["spoNazev"]);
            }
        }

        [Fact]
        public void CheckBoxesShowTheStoredValuesAndASaveWithoutAChangeKeepsThem() { EditorProcess.Run(nameof(CheckBoxesShowTheStoredValuesAndASaveWithoutAChangeKeepsThemScenario)); }

        public static void CheckBoxesShowTheStoredValuesAndASaveWithoutAChangeKeepsThemScenario()
        {
            using (var s = new EditorSession(EditorSession.Seed))
            {
                // Editovat, then Uložit, with the mouse.
                Action<string> editAndSave = button =>
                {
                    Button b = s.Get<Button>(button);
                    PelneNo.PelneNoApp.User(b, b.ClientRectangle, "click 1");
                    PelneNo.PelneNoApp.User(b, b.ClientRectangle, "click 1");
                };
                s.Select("P1");
                Assert.True(s.Get<CheckBox>("checkBoxSpo1").Checked);
                editAndSave("buttonSpo1");
                s.Select("M1");
                Assert.True(s.Get<CheckBox>("merDone1").Checked);
                editAndSave("buttonMer1");

                brabetroDS stored = EditorSession.Stored();
                Assert.True(stored.SPOTREBIC.FindByspoID(1).spoHodnotyOK);
                Assert.True((bool)stored.MERENI.FindBymerID(1)["merDone1"]);
            }
        }

        [Fact]
        public void MeasurementOutsideItsLimitsIsHighlighted() { EditorProcess.Run(nameof(MeasurementOutsideItsLimitsIsHighlightedScenario)); }

        public static void MeasurementOutsideItsLimitsIsHighlightedScenario()
        {
            using (var s = new EditorSession(EditorSession.Seed))
            {
                s.Select("M1");
                TextBox rp = s.Get<TextBox>("merRpTextBox");
                TextBox riso = s.Get<TextBox>("merRizolTextBox");
                rp.Text = "0.5";
                Assert.Equal(Color.White, rp.BackColor);

                // The measurement gets limits of its own, copied from the appliance's (Rpe 0.3, Riso 2).
                s.Call("StartEdit", "M1");
                EditorSession.Answer<ed.MezniHodnotyForm>(DialogResult.OK);
                s.Click("buttonMerMZ_Click");
                rp.Text = "0.5";
                riso.Text = "1";
                Assert.Equal(Color.MistyRose, rp.BackColor);
                Assert.Equal(Color.MistyRose, riso.BackColor);
                rp.Text = "0.2";
                Assert.Equal(Color.White, rp.BackColor);

                int own = (int)EditorSession.Stored().MERENI.FindBymerID(1)["merHodnotyID"];
                Assert.NotEqual(1, own);
                Assert.Equal(0.3f, EditorSession.Stored().HODNOTY.FindByhodID(own).hodRp);
                Assert.Equal(2, EditorSession.Stored().HODNOTY.Count);
            }
        }
    }
}

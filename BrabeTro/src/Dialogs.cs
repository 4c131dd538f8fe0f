using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace BrabeTro
{
    /// <summary>A fixed dialog with OK (and Cancel) at the bottom; Owner is the main form.</summary>
    public class RevizeDialog : Form
    {
        protected readonly Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
        protected readonly Button buttonCancel = new Button { Text = "Zrušit", DialogResult = DialogResult.Cancel };

        protected RevizeDialog(string text, int width, int height, bool cancel)
        {
            Text = text;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(width, height + 40);
            Add(buttonOK, width - (cancel ? 170 : 85), height + 8, 75, 23);
            AcceptButton = buttonOK;
            if (cancel)
            {
                Add(buttonCancel, width - 85, height + 8, 75, 23);
                CancelButton = buttonCancel;
            }
        }

        protected BrabeTroForm MainForm { get { return (BrabeTroForm)Owner; } }

        protected T Add<T>(T control, int x, int y, int width, int height) where T : Control
        {
            control.Bounds = new Rectangle(x, y, width, height);
            Controls.Add(control);
            return control;
        }

        protected void AddLabel(string text, int x, int y)
        {
            Add(new Label { Text = text, AutoSize = true }, x, y, 100, 13);
        }

        /// <summary>Selects the node of that name (e.g. "P12") in the main form's tree.</summary>
        protected void SelectInTree(string nodeName)
        {
            TreeNode[] found = MainForm.treeView1.Nodes.Find(nodeName, true);
            if (found.Length > 0)
                MainForm.treeView1.SelectNode(found[0], true);
        }

        /// <summary>IDs of the folders at treeID and below (nested set), as a filter list.</summary>
        protected string SubTree(int treeID)
        {
            brabetroDS ds = MainForm.brabetroDS;
            brabetroDS.STROMRow root = ds.STROM.FindBytreeID(treeID);
            List<string> ids = new List<string>();
            foreach (DataRow r in ds.STROM.Select(string.Format("treeLeft >= {0} and treeRight <= {1} and treeZakaznikID = {2}", root.treeLeft, root.treeRight, root.treeZakaznikID)))
                ids.Add(r["treeID"].ToString());
            return string.Join(", ", ids.ToArray());
        }
    }

    public class AboutForm : RevizeDialog
    {
        public AboutForm() : base("O aplikaci", 300, 90, false)
        {
            Add(new Label { Text = "BrabeTro 1.6\n\nEvidence revizí elektrických spotřebičů", TextAlign = ContentAlignment.MiddleCenter }, 10, 10, 280, 70);
        }
    }

    /// <summary>Finds appliances by ID, name, serial or inventory number, in folder TreeID and below (0: everywhere).</summary>
    public class SearchForm : RevizeDialog
    {
        public int TreeID;
        private readonly TextBox textSearch = new TextBox();
        private readonly ListBox listFound = new ListBox();

        public SearchForm() : base("Hledat", 400, 260, true)
        {
            buttonOK.Text = "Přejít";
            AddLabel("Hledaný text:", 10, 12);
            Add(textSearch, 100, 9, 200, 20);
            Button search = Add(new Button { Text = "Hledat" }, 310, 8, 80, 23);
            search.Click += delegate { Search(); };
            Add(listFound, 10, 40, 380, 215);
            listFound.DoubleClick += delegate { DialogResult = DialogResult.OK; };
            AcceptButton = search;
        }

        public void Search()
        {
            string like = "'%" + Like(textSearch.Text) + "%'";
            string filter = string.Format("(spoIDText LIKE {0} OR spoNazev LIKE {0} OR spoVyrcislo LIKE {0} OR spoInvertar LIKE {0})", like);
            if (TreeID > 0)
                filter += " AND spoStromID IN (" + SubTree(TreeID) + ")";
            listFound.Items.Clear();
            foreach (DataRow r in MainForm.brabetroDS.SPOTREBIC.Select(filter, "spoIDText"))
                listFound.Items.Add(new DicEntry("P" + r["spoID"], "[" + r["spoIDText"] + "] " + r["spoNazev"]));
            if (listFound.Items.Count > 0)
                listFound.SelectedIndex = 0;
        }

        protected override void OnClosed(EventArgs e)
        {
            if (DialogResult == DialogResult.OK && listFound.SelectedItem != null)
                SelectInTree((string)((DicEntry)listFound.SelectedItem).Key);
            base.OnClosed(e);
        }

        private static string Like(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
                sb.Append(c == '\'' ? "''" : "[]*%".IndexOf(c) >= 0 ? "[" + c + "]" : c.ToString());
            return sb.ToString();
        }
    }

    /// <summary>Lists the appliances that pass the filters sfiltr["ZAKAZNIK"], ["STROM"] and ["SPOTREBIC"].</summary>
    public class SearchViewForm : RevizeDialog
    {
        public Hashtable sfiltr;
        public readonly DataGridView gridFound = new DataGridView
        {
            ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false
        };

        public SearchViewForm() : base("Vyhledané spotřebiče", 600, 340, false)
        {
            buttonOK.Text = "Zavřít";
            Add(gridFound, 10, 10, 580, 325);
            gridFound.CellDoubleClick += delegate (object s, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex >= 0)
                    SelectInTree("P" + gridFound.Rows[e.RowIndex].Cells[0].Value);
            };
        }

        protected override void OnLoad(EventArgs e)
        {
            brabetroDS ds = MainForm.brabetroDS;
            DataTable found = new DataTable("NALEZENO");
            found.Columns.Add("spoID", typeof(int));
            found.Columns.Add("ID");
            found.Columns.Add("Název");
            found.Columns.Add("Umístění");
            found.Columns.Add("Příští revize", typeof(DateTime));
            found.Columns.Add("Vyhověl", typeof(bool));
            foreach (DataRow z in ds.ZAKAZNIK.Select((string)sfiltr["ZAKAZNIK"]))
                foreach (DataRow t in ds.STROM.Select((string)sfiltr["STROM"] + " and treeZakaznikID = " + z["zakID"], "treeText"))
                {
                    string filter = "spoStromID = " + t["treeID"];
                    if ((string)sfiltr["SPOTREBIC"] != "")
                        filter += " and " + sfiltr["SPOTREBIC"];
                    foreach (DataRow s in ds.SPOTREBIC.Select(filter, "spoIDText"))
                        found.Rows.Add(s["spoID"], s["spoIDText"], s["spoNazev"], t["treeText"], s["spoRevizenext"], s["spoRevizeOK"]);
                }
            gridFound.DataSource = found;
            Text = "Vyhledané spotřebiče (" + found.Rows.Count + ")";
            base.OnLoad(e);
            if (gridFound.Columns.Count > 0)
                gridFound.Columns[0].Visible = false;
        }
    }

    /// <summary>Asks for the date by which the next revision is due.</summary>
    public class VyhledatProsleForm : RevizeDialog
    {
        public readonly DateTimePicker datePicker = new DateTimePicker { Format = DateTimePickerFormat.Short };

        public VyhledatProsleForm() : base("Prošlé lhůty", 280, 40, true)
        {
            AddLabel("Revize do:", 10, 14);
            Add(datePicker, 100, 10, 170, 20);
        }

        /// <summary>The date in the form a DataTable filter reads between # and #.</summary>
        public string DatumDo { get { return datePicker.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture); } }
    }

    /// <summary>
    /// Edits the limit values HODNOTY CurrID (0: a new row from the settings' defaults). With
    /// CreateCopy, or for a new row, OK stores a new row and CurrID becomes its ID. An empty box
    /// or a negative number means no limit (-1).
    /// </summary>
    public class MezniHodnotyForm : RevizeDialog
    {
        public int CurrID;
        public bool CreateCopy;
        private static readonly string[] keys = { "Rpe", "Rpe10A", "Du10A", "Rizo", "IL", "IT" };
        private static readonly string[] columns = { "hodRp", "hodRp10a", "hodDu10a", "hodRizol", "hodIL", "hodIT" };
        private static readonly string[] texts = { "Rpe [Ω]", "Rpe 10A [Ω]", "ΔU 10A [V]", "Riso [MΩ]", "IL [mA]", "IT [mA]" };
        public readonly TextBox[] boxes = new TextBox[6];

        public MezniHodnotyForm() : base("Mezní hodnoty", 260, 170, true)
        {
            for (int i = 0; i < 6; i++)
            {
                AddLabel(texts[i], 10, 13 + i * 26);
                boxes[i] = Add(new TextBox(), 130, 10 + i * 26, 120, 20);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            DataRow row = CurrID > 0 ? MainForm.brabetroDS.HODNOTY.FindByhodID(CurrID) : null;
            for (int i = 0; i < 6; i++)
            {
                float value = row != null ? (float)row[columns[i]] : MainForm.Settings.Get("MezniHodnoty/" + keys[i], -1.0f);
                boxes[i].Text = value < 0 ? "" : value.ToString(CultureInfo.CurrentCulture);
            }
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                brabetroDS.HODNOTYDataTable hodnoty = MainForm.brabetroDS.HODNOTY;
                DataRow row = CurrID > 0 && !CreateCopy ? hodnoty.FindByhodID(CurrID) : null;
                if (row == null)
                    row = hodnoty.NewHODNOTYRow();
                for (int i = 0; i < 6; i++)
                {
                    float value;
                    string text = boxes[i].Text.Trim().Replace(",", ".");
                    row[columns[i]] = float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && value >= 0 ? value : -1.0f;
                }
                if (row.RowState == DataRowState.Detached)
                    hodnoty.Rows.Add(row);
                CurrID = (int)row["hodID"];
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>Number of copies of an appliance and the ID the numbering starts from.</summary>
    public class CopyForm : RevizeDialog
    {
        public TextBox textSpoID = new TextBox();
        public TextBox textSpoCount = new TextBox { Text = "1" };

        public CopyForm() : base("Namnožit spotřebiče", 260, 64, true)
        {
            AddLabel("ID spotřebiče:", 10, 13);
            Add(textSpoID, 130, 10, 120, 20);
            AddLabel("Počet kopií:", 10, 39);
            Add(textSpoCount, 130, 36, 120, 20);
        }
    }

    /// <summary>Chooses the customers and the file of an export for REVIZEview.</summary>
    public class ExportProhlizecForm : RevizeDialog
    {
        public ArrayList zakList = new ArrayList();
        public string fileName = "";
        public readonly CheckedListBox listZakaznici = new CheckedListBox { CheckOnClick = true };
        public readonly TextBox textFile = new TextBox();

        public ExportProhlizecForm() : base("Export pro REVIZEview", 400, 260, true)
        {
            AddLabel("Zákazníci:", 10, 8);
            Add(listZakaznici, 10, 26, 380, 190);
            AddLabel("Soubor:", 10, 233);
            Add(textFile, 70, 230, 285, 20);
            Button browse = Add(new Button { Text = "..." }, 360, 229, 30, 22);
            browse.Click += delegate
            {
                SaveFileDialog dialog = new SaveFileDialog { DefaultExt = "revize", Filter = "Soubory REVIZEview|*.revize" };
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    textFile.Text = dialog.FileName;
            };
        }

        protected override void OnLoad(EventArgs e)
        {
            foreach (DataRow z in MainForm.brabetroDS.ZAKAZNIK.Select("", "zakIDText"))
                listZakaznici.Items.Add(new DicEntry(z["zakID"], z["zakIDText"] + " - " + z["zakFirma"]));
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                if (textFile.Text.Trim() == "" || listZakaznici.CheckedItems.Count == 0)
                {
                    MessageBox.Show("Vyberte zákazníky a soubor.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }
                zakList.Clear();
                foreach (DicEntry z in listZakaznici.CheckedItems)
                    zakList.Add(z.Key);
                fileName = textFile.Text.Trim();
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>Edits the instruments, technicians, suppliers and measuring procedures; Cancel drops the edits.</summary>
    public class RevexSettings : RevizeDialog
    {
        public readonly TabControl tabs = new TabControl();

        public RevexSettings() : base("Nastavení", 560, 320, true)
        {
            Add(tabs, 10, 10, 540, 310);
        }

        private DataTable[] Tables
        {
            get { brabetroDS ds = MainForm.brabetroDS; return new DataTable[] { ds.PRISTROJ, ds.TECHNIK, ds.DODAVATEL, ds.POSTUPY }; }
        }

        protected override void OnLoad(EventArgs e)
        {
            string[] names = { "Měřicí přístroje", "Technici", "Dodavatelé", "Postupy měření" };
            DataTable[] tables = Tables;
            for (int i = 0; i < tables.Length; i++)
            {
                TabPage page = new TabPage(names[i]);
                DataGridView grid = new DataGridView { Dock = DockStyle.Fill, DataSource = tables[i] };
                grid.DataBindingComplete += delegate (object s, DataGridViewBindingCompleteEventArgs a) { ((DataGridView)s).Columns[0].ReadOnly = true; };
                page.Controls.Add(grid);
                tabs.TabPages.Add(page);
            }
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            foreach (TabPage page in tabs.TabPages)
                ((DataGridView)page.Controls[0]).EndEdit();
            if (DialogResult != DialogResult.OK)
                foreach (DataTable t in Tables)
                    t.RejectChanges();
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// Odeslat data: puts one BUFER row per appliance of the chosen customers for the instrument
    /// ("merSpotrebicID=..;spoIDText=..;spoNazev=..") and stores BUFER.
    /// </summary>
    public class OutBuferForm : RevizeDialog
    {
        public readonly CheckedListBox listZakaznici = new CheckedListBox { CheckOnClick = true };

        public OutBuferForm() : base("Odeslat data do přístroje", 400, 220, true)
        {
            buttonOK.Text = "Odeslat";
            AddLabel("Zákazníci:", 10, 8);
            Add(listZakaznici, 10, 26, 380, 190);
        }

        protected override void OnLoad(EventArgs e)
        {
            foreach (DataRow z in MainForm.brabetroDS.ZAKAZNIK.Select("", "zakIDText"))
                listZakaznici.Items.Add(new DicEntry(z["zakID"], z["zakIDText"] + " - " + z["zakFirma"]));
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                brabetroDS ds = MainForm.brabetroDS;
                foreach (DicEntry z in listZakaznici.CheckedItems)
                    foreach (DataRow t in ds.STROM.Select("treeZakaznikID = " + z.Key))
                        foreach (DataRow s in ds.SPOTREBIC.Select("spoStromID = " + t["treeID"], "spoIDText"))
                            ds.BUFER.Rows.Add(null, string.Format("merSpotrebicID={0};spoIDText={1};spoNazev={2}",
                                s["spoID"], s["spoIDText"].ToString().Replace(";", ","), s["spoNazev"].ToString().Replace(";", ",")));
                MainForm.BrabeTroData.Update(ds.BUFER);
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>Přijmout data: reads the BUFER rows the instrument left in the database.</summary>
    public class InBuferForm : RevizeDialog
    {
        private readonly Label labelCount = new Label();

        public InBuferForm() : base("Přijmout data z přístroje", 300, 40, false)
        {
            Add(labelCount, 10, 10, 280, 30);
        }

        protected override void OnLoad(EventArgs e)
        {
            MainForm.BrabeTroData.Fill(MainForm.brabetroDS.BUFER);
            labelCount.Text = "Počet přijatých záznamů: " + MainForm.brabetroDS.BUFER.Count;
            base.OnLoad(e);
        }
    }

    /// <summary>The technician, supplier and instrument that the R2051 import stamps on its measurements.</summary>
    public class MereniInputForm : RevizeDialog
    {
        public ComboBox comboTechnik = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        public ComboBox comboDodavatel = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        public ComboBox comboRevex = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public MereniInputForm() : base("Údaje o měření", 360, 90, true)
        {
            AddLabel("Technik:", 10, 13);
            Add(comboTechnik, 110, 10, 240, 21);
            AddLabel("Dodavatel:", 10, 40);
            Add(comboDodavatel, 110, 37, 240, 21);
            AddLabel("Měřicí přístroj:", 10, 67);
            Add(comboRevex, 110, 64, 240, 21);
        }
    }
}

/*
 * Imports data from an external program's data folder into the main form's dataset, replacing
 * everything already there. The import button backs up the store and runs an external converter
 * that writes CSV files into the import folder under the startup path. It then reads those files
 * into DataTables, clears the store and dataset, and fills them in a set order. Suppliers,
 * technicians and instruments go first, so that a dialog can bind to them and pick the IDs used
 * for every measurement. Customers come next, and each one pulls in its location folders,
 * appliances and measurements while sharing the slozky map of customer IDs to tree nodes.
 * CheckIntegrity then regroups appliances, and UpdateTables writes the tables back. A second,
 * small dialog only edits one name through a text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LumenWorks.Framework.IO.Csv;
using System.Globalization;

namespace BrabeTro
{
    public class ImportR2051Form : Form
    {
        /// <summary>
        /// Source tables read from the converter's CSV output: devices, measurements, customers,
        /// instruments, suppliers and technicians; they are filled only by the import button and
        /// read by the insert methods.
        /// </summary>
        public DataTable polTable;
        public DataTable merTable;
        public DataTable zakTable;
        public DataTable priTable;
        public DataTable faTable;
        public DataTable rtTable;
        public TreeNode[] treenodes;
        /// <summary>
        /// Cast from Owner in the Load handler, so the form must be shown with a BrabeTroForm as
        /// owner; all dataset and store access goes through it.
        /// </summary>
        BrabeTroForm MainForm;

        /// <summary>
        /// Technician, instrument and supplier IDs chosen in the dialog after the lists are
        /// imported; they are stamped on every inserted measurement and stay 0 when that dialog is
        /// cancelled.
        /// </summary>
        private byte g_technikID;
        private byte g_revexID;
        private byte g_dodavatelID;
        /// <summary>
        /// Created lazily by WriteError on the first failure, so it stays null when the import logs
        /// no errors; the import handler closes it and opens logFile.
        /// </summary>
        private StreamWriter log;
        string logFile;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FolderBrowserDialog folderDialog1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBoxDir;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Maps each newly assigned customer ID to its root tree node; VlozZakazniky adds the entry
        /// before VlozPolozky reads it, and Dictionary.Add throws if the same ID is added twice.
        /// </summary>
        Dictionary<int, TreeNode> slozky = new Dictionary<int, TreeNode>();

        public ImportR2051Form()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (folderDialog1.ShowDialog() == DialogResult.OK)
            {
                this.textBoxDir.Text = folderDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Runs the converter synchronously and returns its exit code, which the caller treats as
        /// success only when it is 0. For a path C:\data the arguments become import "C:\data"; an
        /// empty path passes import alone.
        /// </summary>
        private int RunFFtoCSV(string pathFrom)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = "ff2csv.exe";
            startInfo.Arguments = "import";
            if (pathFrom != "")
            {
                startInfo.Arguments += " \"" + pathFrom + "\"";
            }
            Process proc = Process.Start(startInfo);
            proc.WaitForExit();
            return proc.ExitCode;
        }

        /// <summary>
        /// Runs the whole import in a fixed order: backup, conversion, reading the CSVs, clearing,
        /// list tables, ID dialog, customers, regrouping, saving. Errors in single appliances or
        /// measurements are logged and skipped rather than aborting.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {

            // The backup is taken before the converter runs or anything is cleared, so a failed
            // import can still be restored from it.
            MainForm.BrabeTroData.Backup(Application.StartupPath + @"\backup\");

            // The converter runs even when the text box is empty, with no path argument; the check
            // below tells that case apart from a wrong folder.
            int res = RunFFtoCSV(textBoxDir.Text);
            if (!Directory.Exists(Application.StartupPath + @"\import\"))
            {
                Directory.CreateDirectory(Application.StartupPath + @"\import\");
            }

            // Both failure branches return before any table is read or cleared, so the existing
            // data stays untouched.
            if ((res != 0) && (textBoxDir.Text == ""))
            {
                MessageBox.Show("Automatický import se nezdařil, prosím vyberte složku s daty", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (res != 0)
            {
                MessageBox.Show("Import se nezdařil, prosím vyberte správnou cestu", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ProgressForm.StartProgressForm(7);

            zakTable = BrabeTroForm.ReadCSV(Application.StartupPath + @"\import\cust.csv", "ZAKAZNIK");
            ProgressForm.Increment();

            polTable = BrabeTroForm.ReadCSV(Application.StartupPath + @"\import\Device.csv", "ZARIZENI");
            ProgressForm.Increment();

            merTable = BrabeTroForm.ReadCSV(Application.StartupPath + @"\import\MeasVal.csv", "MERENI");
            ProgressForm.Increment();

            priTable = BrabeTroForm.ReadCSV(Application.StartupPath + @"\import\Pristroj.csv", "PRISTROJ");
            ProgressForm.Increment();

            faTable = BrabeTroForm.ReadCSV(Application.StartupPath + @"\import\Firma.csv", "DODAVATEL");
            ProgressForm.Increment();

            rtTable = BrabeTroForm.ReadCSV(Application.StartupPath + @"\import\RTechnik.csv", "TECHNIK");
            ProgressForm.Increment();

            // The backing store is truncated and the in-memory dataset is cleared before any
            // inserts, so the new auto-increment keys restart and the new rows cannot clash with
            // old ones.
            MainForm.BrabeTroData.Truncate();
            VymazTabulky();
            // The list tables must be filled before the dialog below, because its combo boxes bind
            // to them.
            VlozTabulky();

            ProgressForm.CloseProgressForm();

            // pridani mereni
            MereniInputForm moreinputform = new MereniInputForm();
            BrabeTroForm.ReBindTechnik(moreinputform.comboTechnik,
                MainForm.brabetroDS.TECHNIK);
            BrabeTroForm.ReBindDodavatel(moreinputform.comboDodavatel,
                MainForm.brabetroDS.DODAVATEL);
            BrabeTroForm.ReBindRevex(moreinputform.comboRevex,
                MainForm.brabetroDS.PRISTROJ);

            // Convert.ToByte throws for selected values above 255 or that are not numeric; a
            // cancelled dialog leaves all three IDs at 0, and the import still goes on.
            if (moreinputform.ShowDialog(this) == DialogResult.OK)
            {
                g_revexID = Convert.ToByte(moreinputform.comboRevex.SelectedValue);
                g_technikID = Convert.ToByte(moreinputform.comboTechnik.SelectedValue);
                g_dodavatelID = Convert.ToByte(moreinputform.comboDodavatel.SelectedValue);
            }
            else
            {
                g_revexID = 0;
                g_technikID = 0;
                g_dodavatelID = 0;
            }

            VlozZakazniky();

            // Must run after all customers are inserted, since it walks the finished tree nodes
            // held in slozky.
            CheckIntegrity();

            // Saving happens only after the tree has been regrouped, so the moved spoStromID
            // values are what gets written.
            UpdateTables();

            DialogResult = DialogResult.OK;
            Close();

            // The log is opened only if WriteError ran; Process.Start on a .txt path opens it in
            // the associated application.
            if (log != null)
            {
                log.Close();
                System.Diagnostics.Process.Start(logFile);
            }
        }

        /// <summary>
        /// Empties every table of the dataset. AcceptChanges turns the removed rows into committed
        /// removals instead of pending deletions. For tables whose first column is auto-increment,
        /// the step and seed are moved to other values and back to 1, so the next generated key
        /// starts at 1 again.
        /// </summary>
        private void VymazTabulky()
        {
            foreach (DataTable dataTable in MainForm.brabetroDS.Tables)
            {
                dataTable.Rows.Clear();
                dataTable.AcceptChanges();
                DataColumn col = dataTable.Columns[0];
                if (col.AutoIncrement)
                {
                    col.AutoIncrementStep = -1;
                    col.AutoIncrementSeed = -1;
                    col.AutoIncrementSeed = 1;
                    col.AutoIncrementStep = 1;
                }
            }
        }

        /// <summary>
        /// TreeRecalc runs on STROM before it is saved, because InsertStromRow leaves treeLeft and
        /// treeRight at 0. Customers, folders, limit values, appliances and measurements are then
        /// written in that order, followed by the list tables.
        /// </summary>
        private void UpdateTables()
        {
            ProgressForm.StartProgressForm(7);
            MainForm.TreeRecalc(MainForm.brabetroDS.STROM as DataTable);

            MainForm.BrabeTroData.Update(MainForm.brabetroDS.ZAKAZNIK as DataTable);
            ProgressForm.Increment();

            MainForm.BrabeTroData.Update(MainForm.brabetroDS.STROM as DataTable);
            ProgressForm.Increment();

            MainForm.BrabeTroData.Update(MainForm.brabetroDS.HODNOTY as DataTable);
            ProgressForm.Increment();

            MainForm.BrabeTroData.Update(MainForm.brabetroDS.SPOTREBIC as DataTable);
            ProgressForm.Increment();

            MainForm.BrabeTroData.Update(MainForm.brabetroDS.MERENI as DataTable);
            ProgressForm.Increment();

            MainForm.BrabeTroData.Update(MainForm.brabetroDS.TECHNIK as DataTable);
            ProgressForm.Increment();

            MainForm.BrabeTroData.Update(MainForm.brabetroDS.DODAVATEL as DataTable);
            ProgressForm.Increment();

            MainForm.BrabeTroData.Update(MainForm.brabetroDS.PRISTROJ as DataTable);
            ProgressForm.Increment();

            ProgressForm.CloseProgressForm();
        }

        /// <summary>
        /// Inserts one ZAKAZNIK row per source customer, then its items through VlozPolozky. The
        /// progress range allows two steps per customer, one after the insert and one after its
        /// items.
        /// </summary>
        public void VlozZakazniky()
        {
            ProgressForm.StartProgressForm(zakTable.Rows.Count * 2);
            foreach (DataRow r in zakTable.Rows)
            {
                string email = r["Email"].ToString();
                // The email is cut to its first 20 characters, so a 25-character address keeps
                // characters 0–19.
                if (email.Length > 20)
                {
                    email = email.Remove(20);
                }

                DataRow newr = MainForm.brabetroDS.ZAKAZNIK.NewRow();
                // Leading zeros are stripped, so 00123 becomes 123 and an all-zero ID becomes an
                // empty string.
                newr["zakIDText"] = r["ID"].ToString().TrimStart(new char[] { '0' });
                newr["zakJmeno"] = r["Jmeno"].ToString();
                newr["zakPrijmeni"] = r["Prijmeni"].ToString();
                newr["zakFirma"] = r["Firma"].ToString();
                newr["zakTitul"] = "";
                newr["zakUlice"] = r["Ulice"].ToString();
                newr["zakMesto"] = r["Mesto"].ToString();
                newr["zakPsc"] = r["PSC"].ToString();
                newr["zakIco"] = r["ICO"].ToString();
                newr["zakDic"] = r["DIC"].ToString();
                newr["zakTel1"] = r["Telefon1"].ToString();
                newr["zakTel2"] = r["Telefon2"].ToString();                
                newr["zakTel3"] = newr["zakTel4"] = newr["zakTel5"] = "";
                newr["zakFax"] = r["Fax"].ToString();
                newr["zakEmail1"] = email;
                newr["zakEmail2"] = newr["zakEmail3"] = newr["zakPozn"] = "";
                TreeNode node = new TreeNode(newr["zakFirma"].ToString());
                // zakID is read before Rows.Add, which works because DataTable fills
                // auto-increment columns in NewRow. The node name Z plus the ID is what
                // CheckIntegrity later parses back.
                node.Name = "Z" + ((int)newr["zakID"]).ToString();
                slozky.Add((int)newr["zakID"], node);
                MainForm.brabetroDS.ZAKAZNIK.Rows.Add(newr);
                ProgressForm.Increment();
                Debug.WriteLine("INSERT " + newr["zakJmeno"].ToString() + ", ID=" + newr["zakID"].ToString());

                // vlozi takto i polozky - strom a vlastni spotrebice s mereni
                VlozPolozky(Convert.ToInt32(r["Klic"].ToString()), (int)newr["zakID"]);
                ProgressForm.Increment();
            }
            ProgressForm.CloseProgressForm();
        }

        /// <summary>
        /// Returns the Name of the first child whose Text matches the given text, ignoring case
        /// through upper-invariant comparison, or an empty string when there is no match or no
        /// children.
        /// </summary>
        private string NodesFindText(string text, TreeNodeCollection Nodes)
        {
            string spoNodeName = "";

            if (Nodes.Count > 0)
            {			
                System.Collections.IEnumerator myEnumerator;
                Nodes.GetEnumerator();

                myEnumerator = Nodes.GetEnumerator();
                while (myEnumerator.MoveNext())
                {
                    TreeNode tn = (TreeNode)myEnumerator.Current;
                    if (tn.Text.ToUpperInvariant() == text.ToUpperInvariant())
                    {
                        spoNodeName = tn.Name;
                        break;
                    }
                }
            }
            return spoNodeName;
        }

        /// <summary>
        /// Adds a folder row with treeLeft and treeRight at 0 for TreeRecalc to fill, and returns
        /// its auto-assigned treeID. A parent ID of 0 marks a folder directly under the customer.
        /// </summary>
        public int InsertStromRow(int sParID, int zakID, string text, string pozn)
        {
            DataRow sr = MainForm.brabetroDS.STROM.NewRow();
            sr["treeParID"] = sParID;
            sr["treeLeft"] = sr["treeRight"] = 0;
            sr["treeZakaznikID"] = zakID;
            sr["treeText"] = text;
            sr["treePozn"] = pozn;
            MainForm.brabetroDS.STROM.Rows.Add(sr);
            return (int)sr["treeID"];
        }

        /// <summary>
        /// Looks up an appliance with the same text ID in the same folder. Single quotes are
        /// doubled for the filter syntax, so O'K becomes 'O''K'. It returns spoID only when there
        /// is exactly one match, otherwise 0.
        /// </summary>
        public int SpoExistsInFolder(string spoID, int treeID)
        {
            DataRow[] found = MainForm.brabetroDS.SPOTREBIC.Select(string.Format("spoIDText = '{0}' AND spoStromID = {1}", spoID.Replace("'", "''"), treeID));
            if (found.Length == 1)
            {
                return (int)found[0]["spoID"];
            }
            return 0;
        }

        /// <summary>
        /// Imports every device whose klic_cust equals the old customer key. Each device gets a
        /// folder path under the customer root, reusing or creating one level per non-empty
        /// location field. The appliance and its measurements are then added, and the appliance
        /// node is attached to the deepest folder.
        /// </summary>
        public void VlozPolozky(int oldZakID, int newZakID)
        {
            string spoNodeName = "";
            int spoStrID;
            int zakID= newZakID;
            TreeNode parentNode = slozky[zakID];
            DataRow[] rows = polTable.Select("klic_cust = '" + oldZakID.ToString() + "'");
            Debug.WriteLineIf(rows.Length==0, "klic_cust = " + oldZakID.ToString() + ", rows = " + rows.Length.ToString());

            foreach (DataRow r in rows)
            {
                spoStrID = 0;
                parentNode = slozky[zakID];
                string spoID = r["ID"].ToString().TrimStart(new char[] { '0' });
                string[] nodeNames = new string[4];
                int nodeCount = 0;
                // Up to four location levels, Provoz, Budova, Odd and Mistnost, are taken in that
                // order with empty ones skipped. With only Provoz Hala and Mistnost 101 set,
                // nodeNames holds Hala and 101 and nodeCount is 2.
                if (r["Provoz"].ToString() != "")
                {
                    nodeNames[nodeCount++] = r["Provoz"].ToString().Trim();
                }
                if (r["Budova"].ToString() != "")
                {
                    nodeNames[nodeCount++] = r["Budova"].ToString().Trim();
                }
                if (r["Odd"].ToString() != "")
                {
                    nodeNames[nodeCount++] = r["Odd"].ToString().Trim();
                }
                if (r["Mistnost"].ToString() != "")
                {
                    nodeNames[nodeCount++] = r["Mistnost"].ToString().Trim();
                }

                // A device with no location at all goes into a default folder under the customer.
                if (nodeCount == 0)
                {
                    nodeNames[nodeCount++] = "Nové umístění";
                }

                for (int i = 0; i < nodeCount; i++)
                {
                    // Folder nodes are named S plus treeID. An existing folder with the same text,
                    // in any letter case, is reused; otherwise a STROM row and a node are created.
                    spoNodeName = (parentNode.Nodes != null) ? NodesFindText(nodeNames[i], parentNode.Nodes) : "";
                    if (spoNodeName == "")
                    {
                        // A customer root node, whose name starts with Z, yields parent ID 0; an S
                        // node yields the number after the letter.
                        int spoParID = parentNode.Name[0] == 'S' ? int.Parse(parentNode.Name.Substring(1)) : 0;
                        spoStrID = InsertStromRow(spoParID, zakID, nodeNames[i], "");
                        spoNodeName = "S" + spoStrID.ToString();
                        parentNode.Nodes.Add(spoNodeName, nodeNames[i], 1, 1);
                    }
                    else
                    {
                        spoStrID = int.Parse(spoNodeName.Substring(1));                        
                    }
                    parentNode = parentNode.Nodes[spoNodeName];
                }
                // Builds a customer/location path with the appliance ID in brackets, such as
                // Firma/Hala/101/[123], and uses it only as a prefix for log messages.
                string importDesc = string.Format("{0}/{1}/[{2}]",
                        slozky[zakID].Text,
                        string.Join("/", nodeNames, 0, nodeCount),
                        spoID);

                int newSpoID;
                // A device whose text ID already exists in the same folder is skipped entirely,
                // together with all its measurements.
                if ((newSpoID = SpoExistsInFolder(spoID, spoStrID)) == 0)
                {
                    int newMerID=0;                    
                    DataRow rSpo;
                    try
                    {
                        // A parse failure, such as a bad revision date, is logged and only this
                        // device is skipped.
                        rSpo = ParseSpotrebicRow(r, spoStrID, spoID);
                    }
                    catch(Exception ex)
                    {
                        WriteError(importDesc + ": Nepodařilo se importovat spotřebič; " + ex.Message);
                        rSpo = null;
                    }

                    if (rSpo != null)
                    {
                        newSpoID = (int)rSpo["spoID"];
                        try
                        {
                            // The device row itself carries one set of measurement columns and
                            // becomes the first measurement. If that fails, spoMereniID is set to
                            // 0, but the appliance is still added.
                            newMerID = InsertMereni(newSpoID, g_dodavatelID, g_technikID, g_revexID, r);
                        }
                        catch(Exception ex)
                        {
                            WriteError(string.Format("{0}: Nepodařilo se importovat měření '{1}'; {2}", importDesc, r["Datum"], ex.Message));
                            newMerID = 0;
                        }                    
                        rSpo["spoMereniID"] = newMerID;

                        MainForm.brabetroDS.SPOTREBIC.Rows.Add(rSpo);
                        parentNode.Nodes.Add("P" + rSpo["spoID"].ToString(),
                            "[" + rSpo["spoIDText"] + "] " + rSpo["spoNazev"], 2, 2);

                        // Additional measurements come from the measurement table by klic_device.
                        // One whose date text already matches a stored measurement of this
                        // appliance is not inserted again.
                        DataRow[] mererows = merTable.Select("klic_device = '" + r["klic"].ToString().Replace("'", "''") + "'");
                        foreach (DataRow mr in mererows)
                        {
                            DataRow[] found = MainForm.brabetroDS.MERENI.Select(string.Format("merDatmer = '{0}' and merSpotrebicID = '{1}'", mr["Datum"], newSpoID));
                            if (found.Length<1)
                            {
                                try
                                {
                                    InsertMereni(newSpoID, g_dodavatelID, g_technikID, g_revexID, mr);
                                }
                                catch(Exception ex)
                                {
                                    WriteError(string.Format("{0}: Nepodařilo se importovat měření '{1}'; {2}", importDesc, mr["Datum"], ex.Message));                                
                                }
                            }
                        }
                    }
                }
                else
                {
                    System.Diagnostics.Debug.WriteLine("SPOTREBIC uz EXISTUJE - " + spoID + ", treeID=" + spoStrID.ToString());
                }

                // DoEvents lets the progress form repaint during this long loop on the UI thread.
                ProgressForm.Increment();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// On the first call, creates the log in the temp folder, overwriting any older one. Each
        /// message is flushed at once, so the file holds everything written even if the import
        /// stops later.
        /// </summary>
        private void WriteError(string message)
        {
            if (log == null)
            {
                logFile = System.IO.Path.GetTempPath() + "/revize_import_log.txt";
                log = new System.IO.StreamWriter(logFile);
            }
            log.WriteLine(message);
            log.Flush();
        }

        /// <summary>
        /// Builds an unattached SPOTREBIC row and leaves adding it to the caller. It throws
        /// InvalidDataException when no usable revision date can be parsed, and the caller then
        /// skips the device.
        /// </summary>
        private DataRow ParseSpotrebicRow(DataRow r, int stromID, string spoIdText)
        {
            int interval = 0;
            // A missing, non-numeric or non-positive interval becomes 12 months.
            int.TryParse(r["RInterval"].ToString(), out interval);
            interval = interval <= 0 ? (int)12 : interval;
            // The class is stored as the length of the text, so II gives 2 and an empty value
            // gives 0.
            byte trida = (byte)r["Trida"].ToString().Length;
            string spoNazev = r["Znacka"].ToString() != "" ? r["Znacka"].ToString() : "Spotřebič";
            string spoDruh = r["Druh"].ToString();
            if (spoDruh.Length>20)
            {
                spoDruh = spoDruh.Remove(20);
            }
            string spoRokvyr = r["RVyr"].ToString();
            if (spoRokvyr.Length > 4)
            {
                spoRokvyr = spoRokvyr.Remove(4);
            }
            

            // The revision date falls back to the measurement date. It is parsed with Czech
            // culture, and a failed parse becomes MinValue, which the check below rejects.
            string datumRevize = r["Revize"].ToString() != "" ? r["Revize"].ToString() : r["Datum"].ToString();
            DateTime revDate;
            try
            {
                revDate = DateTime.Parse(datumRevize, new CultureInfo("cs-CZ", true));
            }
            catch
            {
                revDate = DateTime.MinValue;
            }

            if (revDate <= DateTime.Parse("1.1.1900"))
            {
                throw new System.IO.InvalidDataException("Špatný formáta data");
            }

            bool spoRevOk = r["ZCelk"].ToString() == "1";

            DataRow rSpo = MainForm.brabetroDS.SPOTREBIC.NewRow();
            rSpo["spoIDText"] = spoIdText;
            rSpo["spoStromID"] = stromID;
            rSpo["spoNazev"] = spoNazev;
            rSpo["spoInvertar"] = r["InvC"].ToString();
            rSpo["spoDruh"] = spoDruh;
            rSpo["spoVyrcislo"] = r["VyrC"].ToString();
            rSpo["spoRokvyr"] = spoRokvyr;
            rSpo["spoSkupina"] = r["Skup"].ToString();
            rSpo["spoTrida"] = trida;
            rSpo["spoJmi"] = r["IJmen"].ToString();
            rSpo["spoJmu"] = r["UJmen"].ToString();
            rSpo["spoJmp"] = r["PJmen"].ToString();
            rSpo["spoInterval"] = interval;
            rSpo["spoRevizedne"] = revDate;
            // The next revision date is the revision date plus interval months, so an interval of
            // 24 puts it two years later.
            rSpo["spoRevizenext"] = revDate.AddMonths(interval);
            rSpo["spoDelkasnury"] = "";
            rSpo["spoRevizeOK"] = spoRevOk;
            rSpo["spoPostupID"] = 255;
            rSpo["spoPozn"] = "";
            // A limit-values row is created only when the overall result ZCelk is 1; otherwise the
            // reference is 0.
            rSpo["spoHodnotyID"] = spoRevOk ? InsertHodnoty() : 0;
            rSpo["spoHodnotyOK"] = spoRevOk;
            return rSpo;
        }

        /// <summary>
        /// Adds one MERENI row for an appliance from either a device row or a measurement row, and
        /// returns its auto-assigned merID. It throws before creating anything when the date is
        /// unusable.
        /// </summary>
        private int InsertMereni(int spoID, byte dodavatelID, byte technikID, byte revexID, DataRow r)
        {

            //for Rp
            string merRp10a = r["Ubytek"].ToString() == "True" ? r["Rp10a"].ToString() : "---";
            // The same Rp10a source value goes into exactly one of two columns depending on
            // Ubytek, and the other column gets ---.
            string merDu10a = r["Ubytek"].ToString() == "True" ? "---" : r["Rp10a"].ToString();


            //for Ipe
            bool merIpeExt = r["ExtI"].ToString() == "True";
            // ExtI decides whether Spotreba lands in merIP or merPZ, and it also sets the three
            // Ext flags below.
            string merPZ = merIpeExt ? "---" : r["Spotreba"].ToString();
            string merIP = merIpeExt ? r["Spotreba"].ToString() : "---";




            //for merDatmer

            DateTime merDate;
            bool parsed = DateTime.TryParse(r["Datum"].ToString(), out merDate);
            // The date is parsed with the current culture; a failed parse or a year before 1990
            // rejects the measurement.
            if ( ! parsed || merDate.Year < 1990)
            {
                throw new System.IO.InvalidDataException("Datum je ve špatném formátu");
            }


            DataRow rMer = MainForm.brabetroDS.MERENI.NewRow();
            rMer["merDodavatelID"] = dodavatelID;
            rMer["merTechnikID"] = technikID;
            rMer["merSerNo"] = revexID;
            rMer["merSpotrebicID"] = spoID;
            // The date is stored as text in the current culture's default format, and
            // VlozPolozky's duplicate check compares against this text.
            rMer["merDatmer"] = (merDate.ToString());
            rMer["merRp"] = r["Rp"].ToString();
            rMer["merRp10a"] = merRp10a;
            rMer["merDu10a"] = merDu10a;
            rMer["merRizol"] = r["Riso"].ToString();
            rMer["merIna"] = r["Inahr"].ToString();
            rMer["merInaDotyk"] = "---";
            rMer["merIpe"] = r["Ipe"].ToString();
            rMer["merIpeInv"] = r["IpeInv"].ToString();
            rMer["merIpeDotyk"] = "---";
            rMer["merIpeExt"] = merIpeExt;
            rMer["merIroz"] = r["Iroz"].ToString();
            rMer["merIrozinv"] = r["IrozInv"].ToString();
            rMer["merIrozDotyk"] = "---";
            rMer["merIrozExt"] = merIpeExt;
            rMer["merPZ"] = merPZ;
            rMer["merPC"] = "---";
            rMer["merPExt"] = merIpeExt;
            rMer["merIP"] = merIP;
            rMer["merDone1"] = r["Mereni"].ToString() == "True";
            rMer["merOk1"] = r["MVysl"].ToString() == "True";
            rMer["merDone2"] = r["Prohlidka"].ToString() == "True";
            rMer["merOk2"] = r["PVysl"].ToString() == "True";
            rMer["merDone3"] = r["ZkChod"].ToString() == "True";
            rMer["merOk3"] = r["ZVysl"].ToString() == "True";
            rMer["merFlagUriso"] = r["Uriso"].ToString();
            rMer["merFlagPrurez"] = r["Prurez"].ToString();
            rMer["merOk4"] = false;
            // Notes, overall result and limit-values row are filled only when the source table has
            // a ZMer column. Otherwise merOk4 stays false and merHodnotyID keeps its column
            // default.
            if (r.Table.Columns.IndexOf("ZMer") != -1)
            {
                bool merOk = r["ZCelk"].ToString() == "1";
                rMer["merPozn1"] = r["ZMer"].ToString();
                rMer["merPozn2"] = r["ZProhl"].ToString();
                rMer["merPozn3"] = r["ZChod"].ToString();
                rMer["merPozn4"] = r["PoznCelk"].ToString();
                rMer["merHodnotyID"] = (merOk) ? InsertHodnoty() : 0;
                rMer["merOk4"] = merOk;
            }
            MainForm.brabetroDS.MERENI.Rows.Add(rMer);
            return (int)rMer["merID"];
        }

        /// <summary>
        /// Copies suppliers, technicians and instruments field by field into the dataset; every
        /// value goes in as text, including the calibration expiry.
        /// </summary>
        private void VlozTabulky()
        {
            foreach (DataRow r in faTable.Rows)
            {
                DataRow newr = MainForm.brabetroDS.DODAVATEL.NewRow();
                newr["dodFirma"] = r["Firma"].ToString();
                newr["dodJmeno"] = r["Jmeno"].ToString();
                newr["dodPrijmeni"] = r["Prijmeni"].ToString();
                newr["dodUlice"] = r["Ulice"].ToString();
                newr["dodMesto"] = r["Mesto"].ToString();
                newr["dodPSC"] = r["PSC"].ToString();
                newr["dodTelefon"] = r["Telefon"].ToString();
                newr["dodICO"] = r["ICO"].ToString();
                newr["dodDIC"] = r["DIC"].ToString();
                MainForm.brabetroDS.DODAVATEL.Rows.Add(newr);
            }

            foreach (DataRow r in rtTable.Rows)
            {
                DataRow newr = MainForm.brabetroDS.TECHNIK.NewRow();
                newr["techJmeno"] = r["Jmeno"].ToString();
                newr["techPrijmeni"] = r["Prijmeni"].ToString();
                newr["techEvCislo"] = r["EvidencniCislo"].ToString();
                MainForm.brabetroDS.TECHNIK.Rows.Add(newr);
            }

            foreach (DataRow r in priTable.Rows)
            {
                DataRow newr = MainForm.brabetroDS.PRISTROJ.NewRow();
                newr["prisTyp"] = r["TypPristroje"].ToString();
                newr["prisSerNo"] = r["VyrobniCislo"].ToString();
                newr["prisCalNo"] = r["CisloKalibracnihoListu"].ToString();
                newr["prisCalExp"] = r["PlatnostKalListu"].ToString();

                MainForm.brabetroDS.PRISTROJ.Rows.Add(newr);
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            ProgressForm.CloseProgressForm();
            Close();
        }

        /// <summary>
        /// Creates a limit-values row from the current settings, using -1 for any key the settings
        /// do not hold, adds it, and returns its assigned hodID.
        /// </summary>
        private int InsertHodnoty()
        {
            brabetroDS.HODNOTYRow newr = MainForm.brabetroDS.HODNOTY.NewHODNOTYRow();
            newr.hodRp = MainForm.Settings.Get("MezniHodnoty/Rpe", -1.0f);
            newr.hodRp10a = MainForm.Settings.Get("MezniHodnoty/Rpe10A", -1.0f);
            newr.hodDu10a = MainForm.Settings.Get("MezniHodnoty/Du10A", -1.0f);
            newr.hodRizol = MainForm.Settings.Get("MezniHodnoty/Rizo", -1.0f);
            newr.hodIL = MainForm.Settings.Get("MezniHodnoty/IL", -1.0f);
            newr.hodIT = MainForm.Settings.Get("MezniHodnoty/IT", -1.0f);
            MainForm.brabetroDS.HODNOTY.Rows.Add(newr);
            return newr.hodID;
        }

        /// <summary>
        /// Recovers each customer's ID from its root node name, Z plus the number, and regroups
        /// that customer's tree.
        /// </summary>
        private void CheckIntegrity()
        {
            int zakID;
            foreach (TreeNode node in slozky.Values)
            {
                zakID = Convert.ToInt32(node.Name.Substring(1));
                WalkTree(node, zakID);
            }

        }

        /// <summary>
        /// Depth-first walk. An appliance leaf, named P plus spoID, whose parent folder also has
        /// child folders in STROM is moved into a child folder named Nové umístění. That folder is
        /// created on the first move and reused afterwards. Only the row's spoStromID changes; the
        /// TreeNode stays where it is.
        /// </summary>
        private void WalkTree(TreeNode cur, int zakID)
        {
            if (cur.Nodes.Count == 0)
            {
                if (cur.Name[0] == 'P')
                {
                    // The parent's name carries the folder's treeID after its one-letter prefix;
                    // for a folder S5 this gives 5.
                    int curSpot = Convert.ToInt32(cur.Parent.Name.Substring(1));
                    int curSpoID = Convert.ToInt32(cur.Name.Substring(1));
                    DataRow[] found1 = MainForm.brabetroDS.STROM.Select("treeParID = " + curSpot.ToString() + " AND treeZakaznikID = "
                        + zakID.ToString());
                    if (found1.Length > 0)
                    {
                        int newParID = 0;
                        DataRow[] found2 = MainForm.brabetroDS.STROM.Select("treeParID = " + curSpot.ToString() + " AND treeText = 'Nové umístění' AND treeZakaznikID = "
                        + zakID.ToString());
                        if (found2.Length == 0)
                        {
                            newParID = InsertStromRow(curSpot, zakID, "Nové umístění", "");
                        }
                        else
                        {
                            newParID = (int)found2[0]["treeID"];
                        }
                        var rowDel = MainForm.brabetroDS.SPOTREBIC.FindByspoID(curSpoID);
                        rowDel.spoStromID = newParID;
                        Debug.WriteLine("Moved " + rowDel.spoIDText.ToString()); 
                        return;
                    }
                }
            }

            foreach (TreeNode subnode in cur.Nodes)
            {
                WalkTree(subnode, zakID);
            }            
        }



        /// <summary>
        /// The owner becomes MainForm here, so nothing that touches MainForm may run before Load.
        /// </summary>
        private void ImportExportForm_Load(object sender, EventArgs e)
        {
            MainForm = (BrabeTroForm)Owner;
        }

        /// <summary>
        /// The chosen folder is only copied into the text box; the import button passes that text
        /// to the converter.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            if (folderDialog1.ShowDialog() == DialogResult.OK)
            {
                this.textBoxDir.Text = folderDialog1.SelectedPath;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Only button3 is wired to the import. button4 closes the modal form through its Cancel
        /// DialogResult, and button1 opens the folder browser.
        /// </summary>
        private void InitializeComponent()
        {
            this.folderDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.textBoxDir = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button4
            // 
            this.button4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button4.Location = new System.Drawing.Point(339, 75);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(101, 21);
            this.button4.TabIndex = 7;
            this.button4.Text = "Zrušit";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(232, 75);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(101, 21);
            this.button3.TabIndex = 8;
            this.button3.Text = "Spustit import";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(411, 31);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(28, 21);
            this.button1.TabIndex = 6;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // textBoxDir
            // 
            this.textBoxDir.Location = new System.Drawing.Point(15, 32);
            this.textBoxDir.Name = "textBoxDir";
            this.textBoxDir.Size = new System.Drawing.Size(393, 20);
            this.textBoxDir.TabIndex = 5;
            this.textBoxDir.Text = "C:\\Program Files\\Fentedor\\R2051\\data";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(285, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Prosím vyberte adresář, kde se nachází data verze R2051";
            // 
            // ImportR2051Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 107);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBoxDir);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportR2051Form";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BrabeTro - Import z R2051";
            this.Load += new System.EventHandler(this.ImportExportForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }

    /// <summary>
    /// Small modal dialog for entering a name: both buttons close it through their DialogResult
    /// values, and NewName reads and writes the text box.
    /// </summary>
    public class DialogFormName : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox fileTextBox;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fileTextBox = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // fileTextBox
            // 
            this.fileTextBox.Location = new System.Drawing.Point(12, 12);
            this.fileTextBox.Name = "fileTextBox";
            this.fileTextBox.Size = new System.Drawing.Size(268, 20);
            this.fileTextBox.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(68, 38);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Ok";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(149, 38);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "Zrušit";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // DialogFormName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 73);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.fileTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DialogFormName";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zadejte nový název";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public DialogFormName()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Can be set before ShowDialog to prefill the box and read after it returns to get the
        /// entered text.
        /// </summary>
        public string NewName
        {
            get { return fileTextBox.Text; }
            set { fileTextBox.Text = value; }
        }
    }
}

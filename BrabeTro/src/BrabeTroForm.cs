/*
 * Drives the main window of a revision-records program. Loading reads XML settings, opens a SQL CE
 * data source, fills the typed dataset `brabetroDS`, binds four detail panels (customer, folder,
 * appliance, measurement) and loads customers into `treeView1`. The remaining handlers react to
 * tree keys and clicks and to menu commands, and they share four pieces of state: `lastNode` (the
 * current tree node), the `Ul` clipboard (a node list plus a `delete` flag that marks a cut), the
 * `Rights` flags and the `revize` flag. Each panel's first button switches between read-only and
 * edit mode. When it leaves edit mode it writes the bound controls into the dataset and pushes
 * that table to the database through `BrabeTroData.Update`. Tree node names begin with a type
 * letter (Z, S, P, M), and the cloning command parses the row ID from the rest of the name.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text;
using SQLOps;
using MWControls;

namespace BrabeTro
{
	/// <summary>
	/// Summary description for BrabeTro.
	/// </summary>
	public partial class BrabeTroForm : System.Windows.Forms.Form
	{
        #region Nastartování aplikace

        /// <summary>
        /// Startup order matters: settings first, then the data source, then `Fill`, and only after
        /// that the report engine and the bindings, because both work on the filled tables. An
        /// exception at any step shows its message, plus the inner exception's message if there is
        /// one, and closes the form. The `finally` block closes the splash screen on success and on
        /// failure alike.
        /// </summary>
        private void BrabeTroForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                //zkusit načít nastavení
                Settings = new XmlSettings(Application.StartupPath + "\\Revize.xml");
                LoadSettings();

                // propojení s databází a načtení dat
                bool readOnly = true;
                BrabeTroData = new SqlCeRevizeDataSource(Application.StartupPath + "\\BrabeTro.sdf", "1.6.0.0", readOnly);
                string[] args = Environment.GetCommandLineArgs();
                // Only the first argument is checked, trimmed and compared case-insensitively, so
                // "/REPAIR " also triggers repair. A backup is written to the backup folder before
                // `RepairData`, so a copy exists before the repair touches the data. `Open` is
                // called explicitly only in this branch.
                if (args.Length > 1 && args[1].ToLower().Trim() == "/repair")
                {
                    BrabeTroData.Open();
                    BrabeTroData.Backup(Application.StartupPath + "\\backup");
                    BrabeTroData.RepairData();
                }

                // Every table is filled before the report engine and the binding sources see it.
                BrabeTroData.Fill(this.brabetroDS.Tables);

                // otevřít FastReport
                RevizeReport.Init(this.brabetroDS.Tables, Application.StartupPath + "\\fastreport\\");

                // připojit databinding
                BindZakaznik(this.zAKAZNIKBindingSource);
                BindSpotrebic(this.sPOTREBICBindingSource);
                BindSlozka(this.sTROMBindingSource);
                BindMereni(this.mERENIBindingSource);

                // All four detail panels start hidden.
                panelMereni.Visible = false;
                panelSlozka.Visible = false;
                panelSpotrebic.Visible = false;
                panelZakaznik.Visible = false;

                // načíst zákazníky
                NactiZakazniky();

                // zobrazit formulář
                this.Show();
                // `Show` followed by `Activate` brings the main window in front once the data is
                // loaded.
                Activate();
            }
            catch (Exception ex)
            {
                // The form is activated first so the error box appears over it. The `return` still
                // runs the `finally` block that closes the splash screen.
                Activate();
                string message = "Nastala neočekávaná chyba:\n" + ex.Message;
                if (ex.InnerException != null)
                    message += "\n" + ex.InnerException.Message;
                MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            finally
            {
                SplashForm.CloseSplash();
            }
        }

        #endregion
        #region Funkce ovládání

        #region treeView1
        #region EVENTY

        #region DoubleClick - edit režim
        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Trace output for debug builds only.
            System.Diagnostics.Debug.WriteLine("NodeMouseDoubleClick: " + e.Node.ToString() + ", " + e.Button + "(" + e.Clicks + ")");
            // Only a left double-click starts editing, and it uses the clicked node's name, which
            // starts with the type letter.
            if (e.Button == MouseButtons.Left)
                StartEdit(e.Node.Name);
        }
        #endregion

        #region Enter, CTRL+C -> edit režim, CTRL+V -> eliminace/beep
        private void treeView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter edits `lastNode`, not a node taken from the event, so `lastNode` must already
            // be set.
            if (e.KeyChar == '\r')
            {
                StartEdit(lastNode.Name);
                e.Handled = true;
            }
            // KeyChar 3, 22 and 24 are the control characters produced by Ctrl+C, Ctrl+V and
            // Ctrl+X. Marking them handled stops the tree from processing those characters any
            // further.
            switch ((int)e.KeyChar)
            {
                case 3:
                case 22:
                case 24:
                    e.Handled = true;
                    break;
                default:
                    break;
            }
        }
        #endregion
        #endregion
        #endregion
        #region panelZakaznik

        #region EVENTY

        #region Button1 ukládání
        /// <summary>
        /// Toggles the customer panel. If `buttonZak2` is enabled the panel is in edit mode. In
        /// that case each binding writes its control into the row, `EndCurrentEdit` commits the
        /// row, and `Update` stores the ZAKAZNIK table.
        /// </summary>
        private void buttonZak1_Click(object sender, System.EventArgs e)
        {
            if (buttonZak2.Enabled)
            {
                BindingManagerBase manager = this.zAKAZNIKBindingSource.CurrencyManager;
                foreach (Binding b in manager.Bindings)
                {
                    b.WriteValue();
                }
                manager.EndCurrentEdit();
                BrabeTroData.Update(this.brabetroDS.ZAKAZNIK);
                // The node caption is refreshed only when the current node is a customer node,
                // whose name starts with 'Z'.
                if (lastNode != null && lastNode.Name[0] == 'Z')
                    lastNode.Text = textBoxZak1.Text;
            }
            // The argument is read after the save, so it is the negation of the mode that was
            // active when the button was clicked.
            ChangeReadOnly(panelZakaznik, "buttonZak1", "buttonZak2", !buttonZak2.Enabled);
        }

        #endregion
        #endregion
        #endregion
        #region panelSlozka

        #region EVENTY

        #region Button1 ukládání
        /// <summary>
        /// Same toggle pattern for a folder. `TreeRecalc` runs after the row is committed and
        /// before `Update`, so whatever it changes in STROM is saved in the same call.
        /// </summary>
        private void buttonSlo1_Click(object sender, System.EventArgs e)
        {
            if (buttonSlo2.Enabled)
            {
                BindingManagerBase manager = this.sTROMBindingSource.CurrencyManager;
                foreach (Binding b in manager.Bindings)
                {
                    b.WriteValue();
                }
                manager.EndCurrentEdit();
                TreeRecalc(this.brabetroDS.STROM);
                BrabeTroData.Update(this.brabetroDS.STROM);
                if (lastNode != null && lastNode.Name[0] == 'S')
                    lastNode.Text = textBoxSlo1.Text;
            }
            ChangeReadOnly(panelSlozka, "buttonSlo1", "buttonSlo2", !buttonSlo2.Enabled);
        }
        #endregion
        #endregion
        #endregion
        #region panelSpotrebic
        #region EVENTY

        #region Button1 post update
        /// <summary>
        /// Saves an appliance. Before writing, it checks whether another appliance in the same
        /// parent folder already uses the typed ID. `SpotrebicExists` returns the match's row ID. A
        /// match counts as a duplicate only if it is a different row. For example, re-saving
        /// appliance 12 with its ID unchanged finds row 12 itself, so `exist` is false.
        /// </summary>
        private void buttonSpo1_Click(object sender, System.EventArgs e)
        {
            if (buttonSpo2.Enabled)
            {
                RevizeNodeSpotrebic rnode = lastNode.Tag as RevizeNodeSpotrebic;
                int stromID = ((RevizeNode)lastNode.Parent.Tag).ID;
                int spoID = rnode.ID;
                int idSpo;
                bool exist = SpotrebicExists(textBoxSpo1.Text, stromID, out idSpo);
                exist = exist && (idSpo != spoID);

                BindingManagerBase manager = this.sPOTREBICBindingSource.CurrencyManager;
                // The limit-value flag and ID are read from the row before the bindings write, so
                // they are the stored values.
                DataRowView currRow = (DataRowView)manager.Current;
                bool spoHodnotyOK = Convert.ToBoolean(currRow["spoHodnotyOK"]);
                int hodID = Convert.ToInt32(currRow["spoHodnotyID"]);
                foreach (Binding b in manager.Bindings)
                {
                    // For a duplicate ID, `ReadValue` first puts the stored ID back into the text
                    // box. The `WriteValue` that follows then writes the old ID, while every other
                    // bound field is still saved.
                    if (b.Control.Name == "textBoxSpo1" && exist)
                    {
                        MessageBox.Show("Spotřebič se zvoleným ID již v aktuální složce existuje!", "Chyba",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        b.ReadValue();
                    }
                    b.WriteValue();
                }

                // When the appliance has no limit values yet (flag false, ID 0) and `btnSpoLimity`
                // shows index 1, the limit dialog opens for a new set. On OK the row gets the new
                // ID and flag, and HODNOTY is stored before the appliance row itself.
                if (!spoHodnotyOK && btnSpoLimity.Index == 1 && hodID == 0)
                {
                    MezniHodnotyForm mzForm = new MezniHodnotyForm();
                    mzForm.CurrID = 0;
                    if (mzForm.ShowDialog(this) == DialogResult.OK)
                    {
                        currRow["spoHodnotyID"] = mzForm.CurrID;
                        currRow["spoHodnotyOK"] = true;
                        buttonMZ.ImageIndex = 1;
                        BrabeTroData.Update(this.brabetroDS.HODNOTY);
                    }
                }

                // The commit comes after the direct assignments to `currRow`, so those values are
                // committed together with the bound ones.
                manager.EndCurrentEdit();
                BrabeTroData.Update(this.brabetroDS.SPOTREBIC);

                // The caption is "[ID] " followed by `textBoxSpo14`. For example, ID "A007" with
                // "Vrtačka" gives "[A007] Vrtačka". When the ID was a duplicate the node keeps its
                // old caption, and its `Stav` mirrors `spoRevizeOK`.
                if (lastNode != null && lastNode.Name[0] == 'P' && !exist)
                {
                    string text = "[" + textBoxSpo1.Text + "] " + textBoxSpo14.Text;
                    rnode.Stav = Convert.ToBoolean(currRow["spoRevizeOK"]);
                    lastNode.Tag = rnode;
                    lastNode.Text = text;
                }
            }
            // `buttonMZ` takes the edit state from before the toggle below.
            buttonMZ.Enabled = buttonSpo2.Enabled;
            ChangeReadOnly(panelSpotrebic, "buttonSpo1", "buttonSpo2", !buttonSpo2.Enabled);
        }

        #endregion
        #region dateTimePickerSpo1 posun data podle revizního období
        /// <summary>
        /// The next-revision date is the picked date plus the number of months in `textBoxSpo11`.
        /// Text that is not a number, or a value of 0 or less, leaves the field unchanged.
        /// `AddMonths` clamps the day, so Jan 31 plus 1 month gives the last day of February.
        /// </summary>
        private void dateTimePickerSpo1_ValueChanged(object sender, System.EventArgs e)
        {
            int months = 0;
            
            int.TryParse(this.textBoxSpo11.Text, out months);
            
            if (months > 0)
                this.textBoxSpo13.Text = datePickerSpo1.Value.AddMonths(months).ToShortDateString();
        }

        /// <summary>
        /// Same calculation as in the date handler, so changing either the date or the period
        /// recomputes the next date.
        /// </summary>
        private void textBoxSpo11_TextChanged(object sender, System.EventArgs e)
        {
            int months = 0;

            int.TryParse(this.textBoxSpo11.Text, out months);
            
            if (months>0)
                this.textBoxSpo13.Text = datePickerSpo1.Value.AddMonths(months).ToShortDateString();
        }
        #endregion
        #endregion
        #endregion
        #region panelMereni
        #region EVENTY

        #region Button1 ukládání
        /// <summary>
        /// Saves a measurement. The node caption becomes the measurement date in yyyy-MM-dd form.
        /// `UpdateSpotrebic` then runs for the parent appliance and SPOTREBIC is stored, so the
        /// appliance row reflects the saved measurement.
        /// </summary>
        private void buttonMer1_Click(object sender, System.EventArgs e)
        {
            if (buttonMer2.Enabled)
            {
                BindingManagerBase manager = this.mERENIBindingSource.CurrencyManager;
                foreach (Binding b in manager.Bindings)
                {
                    b.WriteValue();
                }
                manager.EndCurrentEdit();
                BrabeTroData.Update(this.brabetroDS.MERENI);

                if (lastNode != null && lastNode.Name[0] == 'M')
                {
                    lastNode.Text = datePickerMer1.Value.ToString("yyyy-MM-dd");
                    UpdateSpotrebic(((RevizeNode)lastNode.Parent.Tag).ID);
                    BrabeTroData.Update(this.brabetroDS.SPOTREBIC);
                }
            }
            buttonMerMZ.Enabled = buttonMer2.Enabled;
            ChangeReadOnly(panelMereni, "buttonMer1", "buttonMer2", !buttonMer2.Enabled);
        }
        #endregion
        #endregion
        #endregion
        #region Edit button

        #region EVENTY

        #region Button_Cancel zrušení editace
        /// <summary>
        /// Cancels editing for the current node's panel, which is chosen by the node name.
        /// </summary>
        private void button_CancelClick(object sender, System.EventArgs e)
        {
            CancelEdit(lastNode.Name);
        }

        #endregion
        #endregion
        #endregion

        #region Nabídka Soubor/Uložit
        /// <summary>
        /// Saves the current node's panel only if it is in edit mode. Calling the toggle while
        /// read-only would switch into edit mode instead. The tree is then re-sorted so renamed
        /// nodes move to their place. `lastNode` must be set.
        /// </summary>
        private void uložitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            switch (((RevizeNode)lastNode.Tag).Typ)
            {
                case RevizeNodeType.Zakaznik:
                    if (buttonZak2.Enabled)
                        buttonZak1_Click(sender, e);
                    break;
                case RevizeNodeType.Strom:
                    if (buttonSlo2.Enabled)
                        buttonSlo1_Click(sender, e);
                    break;
                case RevizeNodeType.Spotrebic:
                    if (buttonSpo2.Enabled)
                        buttonSpo1_Click(sender, e);
                    break;
                case RevizeNodeType.Mereni:
                    if (buttonMer2.Enabled)
                        buttonMer1_Click(sender, e);
                    break;
            }
            treeView1.BeginUpdate();
            treeView1.Sort();
            treeView1.EndUpdate();
        }
        #endregion

        #region Nabídka Soubor/Záloha
        /// <summary>
        /// Lets the user pick a target folder, defaulting to the backup subfolder, and writes a
        /// backup there.
        /// </summary>
        private void backupToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "Vyberte adresář, kam bude záloha uložena";
            dialog.SelectedPath = Application.StartupPath + "\\backup";
            dialog.ShowNewFolderButton = true;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                BrabeTroData.Backup(dialog.SelectedPath);
                MessageBox.Show("Vytvoření zálohy bylo dokončeno.", this.Text, MessageBoxButtons.OK);
            }
        }
        #endregion

        #region Nabídka Soubor/Obnova
        private void restoreToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Chystáte se obnovit data ze zálohy." +
                "Stávající databáze bude přepsána.\n\nPřejete si provést obnovení?", Text,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.RestoreDirectory = true;
                dialog.Filter = "Záloha BrabeTro(*.rbk)|*.rbk|Všechny soubory (*.*)|*.*";
                dialog.DefaultExt = "rbk";
                dialog.InitialDirectory = Application.StartupPath + "\\backup";
                dialog.Title = "Obnovení ze zálohy";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        BrabeTroData.Restore(dialog.FileName);
                        MessageBox.Show("Obnovení ze zálohy bylo dokončeno, nyní je nutné aplikaci restartovat.", "Obnovení dokončeno", MessageBoxButtons.OK);
                        Restart();
                    }
                    catch (InvalidDBVersionException ex)
                    {
                        ProgressForm.CloseProgressForm();
                        Activate();
                        MessageBox.Show("Otevření se nezdařilo.\n\n" + ex.Message + "\n" +
                            "Pro otevření souboru použijte program BrabeTro verze " + ex.Version.Replace('0', 'x'),
                            "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion

        #region Nabídka Úpravy/Zrušit položku
        /// <summary>
        /// Deletes every selected node. `ZrusPolozky` removes its data and saves the tables before
        /// the tree node is removed. Afterwards four tables are refilled from the database, the
        /// selection is reset to an empty table, and selection moves to the parent of the old
        /// current node.
        /// </summary>
        private void zrušPoložkuToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            String message = "Opravdu chcete zrušit vybrané položky?";
            String caption = "Zrušení položek";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            MessageBoxIcon icon = MessageBoxIcon.Question;

            if (lastNode != null && DialogResult.Yes == MessageBox.Show(message, caption, buttons, icon))
            {
                TreeNode lastparent = lastNode.Parent;
                treeView1.BeginUpdate();
                ProgressForm.StartProgressForm(treeView1.SelNodes.Values.Count);
                System.Diagnostics.Debug.WriteLine(string.Format("{0}: START", DateTime.Now.ToLongTimeString()));
                foreach (MWCommon.MWTreeNodeWrapper wrapNode in treeView1.SelNodes.Values)
                {
                    ZrusPolozky(wrapNode.Node);
                    wrapNode.Node.Remove();
                    System.Diagnostics.Debug.WriteLine(string.Format("{0}: DELETE NODE", DateTime.Now.ToLongTimeString()));
                    ProgressForm.Increment();
                }
                System.Diagnostics.Debug.WriteLine(string.Format("{0}: KONEC", DateTime.Now.ToLongTimeString()));
                BrabeTroData.Fill(this.brabetroDS.ZAKAZNIK);
                BrabeTroData.Fill(this.brabetroDS.STROM);
                BrabeTroData.Fill(this.brabetroDS.SPOTREBIC);
                BrabeTroData.Fill(this.brabetroDS.MERENI);
                ProgressForm.CloseProgressForm();
                treeView1.SelNodes = new Hashtable();
                treeView1.EndUpdate();

                // For a top-level node there is no parent, so the first root is selected. If the
                // tree is now empty, `lastNode` becomes null.
                if (lastparent == null && treeView1.Nodes.Count > 0)
                    lastparent = treeView1.Nodes[0];
                lastNode = lastparent;
                if (lastparent != null)
                    treeView1.SelectNode(lastparent, true);
            }
        }
        /// <summary>
        /// Removes one node's data according to its type. Deleting a folder recalculates STROM.
        /// Deleting a measurement reads the parent appliance's ID before the delete and calls
        /// `UpdateSpotrebic` afterwards, so the appliance is updated without the removed
        /// measurement. All five affected tables are then stored.
        /// </summary>
        private void ZrusPolozky(TreeNode pol)
        {
            RevizeNode node = pol.Tag as RevizeNode;
            int id = node.ID;
            switch (node.Typ)
            {
                case RevizeNodeType.Zakaznik:
                    DelTreeZakaznik(id);
                    break;
                case RevizeNodeType.Strom:
                    DelTreeStrom(id);
                    TreeRecalc(this.brabetroDS.STROM);
                    break;
                case RevizeNodeType.Spotrebic:
                    DelTreeSpotrebic(id);
                    break;
                case RevizeNodeType.Mereni:
                    int spoID = ((RevizeNode)pol.Parent.Tag).ID;
                    DelMereni(id);
                    UpdateSpotrebic(spoID);
                    break;
            }
            System.Diagnostics.Debug.WriteLine(string.Format("{0}: KONEC DAT", DateTime.Now.ToLongTimeString()));
            // The progress form is reset for each deleted item and advanced once per stored table.
            ProgressForm.Reset(6);
            // Tables are stored in the order ZAKAZNIK, STROM, SPOTREBIC, MERENI, HODNOTY.
            BrabeTroData.Update(this.brabetroDS.ZAKAZNIK);
            ProgressForm.Increment();
            BrabeTroData.Update(this.brabetroDS.STROM);
            ProgressForm.Increment();
            BrabeTroData.Update(this.brabetroDS.SPOTREBIC);
            ProgressForm.Increment();
            BrabeTroData.Update(this.brabetroDS.MERENI);
            ProgressForm.Increment();
            BrabeTroData.Update(this.brabetroDS.HODNOTY);
            ProgressForm.Increment();
            System.Diagnostics.Debug.WriteLine(string.Format("{0}: UPDATE", DateTime.Now.ToLongTimeString()));
        }
        #endregion

        #region Nabídka Vložit/Zákazník
        private void zakToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            InsertZakaznik();
        }
        #endregion

        #region Nabídka Vložit/Složka nebo převzetí popup
        private void slozkaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            InsertSlozka();
        }
        #endregion

        #region Nabídka Úpravy/Vyjmout
        /// <summary>
        /// Cut: if the clipboard already held cut nodes, their normal icons are restored first.
        /// Then the clipboard is refilled from the selection with the delete flag set, and each
        /// node gets the cut icon. The wrapper's image indices are copied so the selection display
        /// shows the same icon.
        /// </summary>
        private void vyjmoutMenuItem_Click(object sender, System.EventArgs e)
        {
            treeView1.BeginUpdate();

            if (Ul.delete)
            {
                if (Ul.index.Count > 0)
                    foreach (TreeNode node in Ul.index)
                        RevizeNodeSpotrebic.SetIcon(node, node.Nodes.Count > 0, false);
            }
            Ul.Clear();
            Ul.delete = true;
            foreach (MWCommon.MWTreeNodeWrapper node in treeView1.SelNodes.Values)
            {
                RevizeNodeSpotrebic.SetIcon(node.Node, node.Node.Nodes.Count > 0, true);
                Ul.index.Add(node.Node);
                node.ImageIndex = node.Node.ImageIndex;
                node.SelectedImageIndex = node.Node.SelectedImageIndex;
            }

            treeView1.EndUpdate();
        }
        #endregion

        #region Nabídka Úpravy/Kopírovat
        /// <summary>
        /// Copy acts only while the tree has focus, so Ctrl+C in a text box is left alone. Earlier
        /// cut nodes get their normal icons back before the clipboard is refilled.
        /// </summary>
        private void kopMenuItem_Click(object sender, System.EventArgs e)
        {
            if (treeView1.ContainsFocus)
            {
                if (Ul.delete)
                {
                    if (Ul.index.Count > 0)
                        foreach (TreeNode node in Ul.index)
                            RevizeNodeSpotrebic.SetIcon(node, node.Nodes.Count > 0, false);
                }

                Ul.Clear();
                foreach (MWCommon.MWTreeNodeWrapper node in treeView1.SelNodes.Values)
                {
                    Ul.index.Add(node.Node);
                }
            }
        }
        #endregion

        #region Nabídka Úpravy/Vložit
        /// <summary>
        /// Pastes each clipboard node under `lastNode`. After a cut the node is moved and, on a
        /// zero result, removed from its old place. Otherwise it is copied. Every nonzero result
        /// counts as a failure and leads to a single message at the end. The progress form is
        /// started only for more than five nodes. The clipboard is emptied afterwards, so a copy
        /// can be pasted once.
        /// </summary>
        private void vložitMenuItem_Click(object sender, System.EventArgs e)
        {
            int chyb = 0;
            if (Ul.index.Count > 0)
            {
                if (Ul.index.Count > 5)
                    ProgressForm.StartProgressForm(Ul.index.Count);
                foreach (TreeNode node in Ul.index)
                {
                    if (Ul.delete)
                    {
                        RevizeNodeSpotrebic.SetIcon(node, node.Nodes.Count > 0, false);
                        if (MoveSpotrebic(node, lastNode) == 0)
                            node.Remove();
                        else
                            chyb++;
                    }
                    else
                    {
                        if (CopySpotrebic(node, lastNode, "") != 0)
                            chyb++;
                    }
                    ProgressForm.Increment();
                }
                Ul.Clear();
                ProgressForm.CloseProgressForm();
                if (chyb != 0)
                    MessageBox.Show("Některé spotřebiče nebylo možné zkopírovat/přesunout.", "Chyba",
                        MessageBoxButtons.OK);
                lastNode.Expand();
                // aktualizovat databázi
                BrabeTroData.Update(this.brabetroDS.SPOTREBIC);
            }
        }
        #endregion

        #region Nabídka Úpravy/Nový spotřebič
        private void spotřebičToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            InsertSpotrebic();
        }

        #endregion
 
        #region Nabídka Úpravy/nové měření
        private void měřeníToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            InsertMereni();
        }
        #endregion

        #region Nabídka Úpravy/namnožit spotřebiče
        /// <summary>
        /// Clones the current appliance. The row ID is parsed from the node name after its type
        /// letter. The dialog starts with the appliance's text ID, and the count must lie between 1
        /// and 98. The ID is split into a prefix and a trailing number: "A007" gives prefix "A",
        /// number 7, width 3. An all-digit ID such as "42" uses the whole text as the number with
        /// width 2. A count that is not numeric, or an ID ending in no digit such as "ABC", makes
        /// `Convert` or `int.Parse` throw.
        /// </summary>
        private void namnožitMenuItem_Click(object sender, System.EventArgs e)
        {
            int id = Convert.ToInt32(lastNode.Name.Substring(1));
            brabetroDS.SPOTREBICRow row = this.brabetroDS.SPOTREBIC.FindByspoID(id);
            if (row != null)
            {
                CopyForm form = new CopyForm();
                form.textSpoID.Text = row.spoIDText;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    int count = Convert.ToInt32(form.textSpoCount.Text);
                    if (count > 0 && count < 99 && form.textSpoID.Text != "")
                    {
                        int num = 0;
                        int padding = form.textSpoID.Text.Length;
                        string prefix = "";
                        System.Text.RegularExpressions.Match m =
                            System.Text.RegularExpressions.Regex.Match(form.textSpoID.Text, @"(.*[^\d]+)(\d+)");
                        if (m.Success)
                        {
                            num = int.Parse(m.Groups[2].Value);
                            padding = m.Groups[2].Value.Length;
                            prefix = m.Groups[1].Value;
                        }
                        else
                            num = int.Parse(form.textSpoID.Text);
                        // The loop runs from num + 1 to num + count inclusive, so count copies are
                        // made; with ID "A007" and count 3 the copies get A008, A009 and
                        // A010. No copy reuses the source's own ID.
                        for (int i = num + 1; i <= num + count; i++)
                        {
                            // `PadLeft` only widens and never cuts, so "A9" with count 2 yields
                            // "A10" and "A11".
                            string suffix = i.ToString().PadLeft(padding, '0');
                            CopySpotrebic(lastNode, lastNode.Parent, prefix + suffix);
                        }
                    }
                }
                // SPOTREBIC is stored once after all copies, even if the dialog was cancelled.
                form.Dispose();
                BrabeTroData.Update(this.brabetroDS.SPOTREBIC);
            }
        }

        #endregion

        #region Nabídka Nástroje/Odeslat data
        /// <summary>
        /// Opens the send-data dialog modally and disposes of it.
        /// </summary>
        private void toolStripMenuItem8_Click(object sender, System.EventArgs e)
        {
            OutBuferForm form = new OutBuferForm();
            form.ShowDialog(this);
            form.Dispose();
        }

        #endregion
        #region Nabídka Nástroje/Příjmout data
        /// <summary>
        /// After the receive dialog, any rows left in BUFER are processed by `ReadBufTable`.
        /// </summary>
        private void přijmoutDataToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            InBuferForm form = new InBuferForm();
            form.ShowDialog(this);
            form.Dispose();
            if (this.brabetroDS.BUFER.Count != 0) //refreshout
                ReadBufTable();
        }
        #endregion

        #region Nabídka Nástroje/Nastavení
        /// <summary>
        /// After the settings dialog is confirmed, settings are reloaded and the five lookup tables
        /// are stored. The combo boxes are then rebound so they show the edited lists.
        /// </summary>
        private void nasToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            RevexSettings settingsForm = new RevexSettings();
            if (settingsForm.ShowDialog(this) == DialogResult.OK)
            {
                LoadSettings();
                BrabeTroData.Update(this.brabetroDS.PRISTROJ);
                BrabeTroData.Update(this.brabetroDS.TECHNIK);
                BrabeTroData.Update(this.brabetroDS.DODAVATEL);
                BrabeTroData.Update(this.brabetroDS.POSTUPY);
                BrabeTroData.Update(this.brabetroDS.HODNOTY);
                ReBindRevex(merSerNo, brabetroDS.PRISTROJ);
                ReBindTechnik(merTechnikID, brabetroDS.TECHNIK);
                ReBindDodavatel(merDodavatel, brabetroDS.DODAVATEL);
                ReBindPostup(comboSpoPostup, brabetroDS.POSTUPY);
            }
        }
        #endregion

        #region Nabídka Soubor/Import z R2051
        /// <summary>
        /// After a successful import the tree is rebuilt from the customers and the lookup combos
        /// are rebound. Selecting `Nodes[0]` needs at least one root node.
        /// </summary>
        private void importExportToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ImportR2051Form form = new ImportR2051Form();
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                MessageBox.Show("Import byl dokončen", "BrabeTro", MessageBoxButtons.OK);
                treeView1.BeginUpdate();
                treeView1.Nodes.Clear();

                NactiZakazniky();

                ReBindPostup(this.comboSpoPostup, this.brabetroDS.POSTUPY);
                ReBindRevex(this.merSerNo, this.brabetroDS.PRISTROJ);
                ReBindTechnik(this.merTechnikID, this.brabetroDS.TECHNIK);
                ReBindDodavatel(this.merDodavatel, this.brabetroDS.DODAVATEL);

                treeView1.EndUpdate();
                treeView1.SelectNode(treeView1.Nodes[0], true);
            }
        }
        #endregion

        #region Měření - tlačítka 'zkopírovat do všech měření'

        /// <summary>
        /// Only Checked or Unchecked is copied to the three boxes. The indeterminate state leaves
        /// them as they are.
        /// </summary>
        private void merDoneAll_CheckedChanged(object sender, System.EventArgs e)
        {
            if (merDoneAll.CheckState == CheckState.Checked || merDoneAll.CheckState == CheckState.Unchecked)
            {
                merDone1.CheckState = merDoneAll.CheckState;
                merDone2.CheckState = merDoneAll.CheckState;
                merDone3.CheckState = merDoneAll.CheckState;
            }
        }

        /// <summary>
        /// Index -1 (no selection) is ignored. Any other choice is copied to all four combos.
        /// </summary>
        private void merOkAll_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (merOkAll.SelectedIndex > -1)
            {
                merOk1.SelectedIndex = merOkAll.SelectedIndex;
                merOk2.SelectedIndex = merOkAll.SelectedIndex;
                merOk3.SelectedIndex = merOkAll.SelectedIndex;
                merOk4.SelectedIndex = merOkAll.SelectedIndex;
            }
        }
        #endregion

        #region exportRevizeViewMenuItem_Click pro Prohlížeč

        /// <summary>
        /// Exports the customers chosen in the dialog to an XML file for the viewer. The progress
        /// maximum is twice the table count, and `xmlData_Progress` receives the progress events.
        /// Any exception closes the progress form and is reported, leaving the program running.
        /// </summary>
        private void exportRevizeViewMenuItem_Click(object sender, EventArgs e)
        {
            // nabídka
            ExportProhlizecForm exportForm = new ExportProhlizecForm();

            if (exportForm.ShowDialog(this) == DialogResult.OK)
            {
                XmlRevizeDataSource xmlData = new XmlRevizeDataSource(this.brabetroDS.Tables, "1.6.0.0");
                xmlData.Progress += new EventHandler(xmlData_Progress);
                ProgressForm.StartProgressForm(this.brabetroDS.Tables.Count * 2);
                try
                {
                    xmlData.SelectData((int[])exportForm.zakList.ToArray(typeof(int)), this.brabetroDS.Tables);
                    xmlData.SaveToFile(exportForm.fileName);
                    ProgressForm.CloseProgressForm();
                    Activate();
                    MessageBox.Show("Export byl dokončen", "BrabeTro", MessageBoxButtons.OK);
                }
                catch (Exception ex)
                {
                    ProgressForm.CloseProgressForm();
                    Activate();
                    MessageBox.Show("Export se nezdařil.\n\n" + ex.Message, "BrabeTro",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region exportCSVMenuItem_Click pro Excel

        /// <summary>
        /// CSV export works only when the current node is a folder and `Rights` includes
        /// `AddSpotrebic`. Otherwise nothing happens and no dialog opens.
        /// </summary>
        private void exportCSVMenuItem_Click(object sender, EventArgs e)
        {
            // nabídka
            SaveFileDialog saveDialog = new SaveFileDialog();

            saveDialog.Title = "Vyberte soubor pro export";
            saveDialog.DefaultExt = "csv";
            saveDialog.Filter = "Text oddělený středníkem|*.csv";
            saveDialog.InitialDirectory = Application.StartupPath;
            saveDialog.RestoreDirectory = true;
            RevizeNodeStrom node = lastNode.Tag as RevizeNodeStrom;

            if (node != null && (Rights & RightsEnum.AddSpotrebic) == RightsEnum.AddSpotrebic)
            {
                DataView dv = this.brabetroDS.SPOTREBIC.DefaultView;
                // Keeps only the appliances whose `spoStromID` equals the folder's ID.
                dv.RowFilter = string.Format("spoStromID = {0}", node.ID);

                // Outer-joins those appliances to MERENI on `spoMereniID` = `merID`, so each
                // appliance row carries its linked measurement's columns, or none.
                DataTable dt = SQLOps.SQLOps.OuterJoin(dv.ToTable(), this.brabetroDS.MERENI, "spoMereniID", "merID");

                if (saveDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Semicolon-separated text in `Encoding.Default`, the system's ANSI code page.
                    WriteCSV(dt, saveDialog.FileName, true, ";", true, false, Encoding.Default);
                    MessageBox.Show("Export byl dokončen.", "BrabeTro");
                }
            }
        }
        
        #endregion

        #region change menu enabled/disabled
        /// <summary>
        /// Enables each menu and popup item when its flag bit is set in `Rights`. Search needs
        /// either `AddSlozka` or `AddSpotrebic`, and the customer popup needs `AddSlozka` with the
        /// `Copy` bit clear. The `revize` loop at the end only ever disables items, so it has to
        /// run after these assignments to override them.
        /// </summary>
        private void ChangeMenuItems()
        {
            this.slozkaToolStripMenuItem.Enabled = (Rights & RightsEnum.AddSlozka) == RightsEnum.AddSlozka;
            this.spotřebičToolStripMenuItem.Enabled = (Rights & RightsEnum.AddSpotrebic) == RightsEnum.AddSpotrebic;
            this.měřeníToolStripMenuItem.Enabled = (Rights & RightsEnum.AddMereni) == RightsEnum.AddMereni;
            this.namnožitMenuItem.Enabled = (Rights & RightsEnum.Clone) == RightsEnum.Clone;
            this.kopMenuItem.Enabled = (Rights & RightsEnum.Copy) == RightsEnum.Copy;
            this.vyjmoutMenuItem.Enabled = (Rights & RightsEnum.Cut) == RightsEnum.Cut;
            this.vložitMenuItem.Enabled = (Rights & RightsEnum.Paste) == RightsEnum.Paste;
            this.vyhledatMenuItem.Enabled = (Rights & RightsEnum.AddSlozka) == RightsEnum.AddSlozka || (Rights & RightsEnum.AddSpotrebic) == RightsEnum.AddSpotrebic;
            this.vyhledatExpirovaneMenuItem.Enabled = this.vyhledatMenuItem.Enabled;
            this.exportCSVMenuItem.Enabled = (Rights & RightsEnum.AddSpotrebic) == RightsEnum.AddSpotrebic;
            this.importCSVMenuItem.Enabled = (Rights & RightsEnum.AddSpotrebic) == RightsEnum.AddSpotrebic;

            this.zakPopMenu.Enabled = (Rights & RightsEnum.AddSlozka) == RightsEnum.AddSlozka && (Rights & RightsEnum.Copy) == 0;
            this.složkuPopMenu.Enabled = (Rights & RightsEnum.AddSlozka) == RightsEnum.AddSlozka;
            this.spotřebičpopMenu.Enabled = (Rights & RightsEnum.AddSpotrebic) == RightsEnum.AddSpotrebic;
            this.měřeníPopMenu.Enabled = (Rights & RightsEnum.AddMereni) == RightsEnum.AddMereni;
            this.kopPopMenu.Enabled = (Rights & RightsEnum.Copy) == RightsEnum.Copy;
            this.vyjmoutPopMenu.Enabled = (Rights & RightsEnum.Cut) == RightsEnum.Cut;
            this.vložitPopMenu.Enabled = (Rights & RightsEnum.Paste) == RightsEnum.Paste;
            this.vyhledatPopMenuItem.Enabled = (Rights & RightsEnum.AddSlozka) == RightsEnum.AddSlozka || (Rights & RightsEnum.AddSpotrebic) == RightsEnum.AddSpotrebic;
            this.vyhledatExpirovanePopupMenuItem.Enabled = this.vyhledatPopMenuItem.Enabled;

            // While a .revize file is shown it is only viewed: browsing, searching and exports stay,
            // no command that would change data is offered.
            foreach (ToolStripItem item in new ToolStripItem[] { uložitToolStripMenuItem, restoreToolStripMenuItem, importExportToolStripMenuItem,
                zrušPoložkuToolStripMenuItem, vyjmoutMenuItem, kopMenuItem, vložitMenuItem, spotřebičToolStripMenuItem, měřeníToolStripMenuItem,
                namnožitMenuItem, vložitToolStripMenuItem, nástrojeToolStripMenuItem, zakPopMenu, složkuPopMenu, spotřebičpopMenu,
                měřeníPopMenu, kopPopMenu, vyjmoutPopMenu, vložitPopMenu })
                if (revize)
                    item.Enabled = false;
        }

        #endregion

        #region buttonMerMZ_Click nastavení mezních hodnot
        /// <summary>
        /// Edits the limit values of a measurement. `UpdateMerHod(merID, 0)` supplies the
        /// measurement's limit-set ID. When that is 0, the appliance's set from `UpdateSpoHod` is
        /// offered instead with `CreateCopy` on.
        /// </summary>
        private void buttonMerMZ_Click(object sender, EventArgs e)
        {
            MezniHodnotyForm mzForm = new MezniHodnotyForm();

            int merID = (lastNode.Tag as RevizeNodeMereni).ID;
            int merHodID = UpdateMerHod(merID, 0);
            int spoID = (lastNode.Parent.Tag as RevizeNodeSpotrebic).ID;
            if (merHodID == 0)
            {
                merHodID = UpdateSpoHod(spoID, 0);
                mzForm.CreateCopy = true;
            }

            mzForm.CurrID = merHodID;
            // On OK with a positive ID, HODNOTY is stored and the ID is linked to the measurement.
            // If the appliance has limits enabled, they are reloaded and `TextChanged` is raised
            // on every bound measurement control so their display is re-evaluated.
            if (mzForm.ShowDialog(this) == DialogResult.OK && mzForm.CurrID > 0)
            {
                BrabeTroData.Update(this.brabetroDS.HODNOTY);
                merHodID = UpdateMerHod(merID, mzForm.CurrID);

                brabetroDS.SPOTREBICRow sro = this.brabetroDS.SPOTREBIC.FindByspoID(spoID);
                if (sro.spoHodnotyOK)
                {
                    mezniHodnoty = NaplnMezniHodnoty(merHodID);
                    BindingManagerBase bmb = mERENIBindingSource.CurrencyManager;
                    foreach (Binding b in bmb.Bindings)
                        RaiseTextChanged(b.Control);
                }

                buttonMerMZ.Image = BrabeTro.Properties.Resources.checkbox;
            }
        }
        #endregion

        #region buttonSpoMZ_Click nastavení mezních hodnot ve spotřebiči
        /// <summary>
        /// Edits the appliance's own limit set. Its ID comes from `UpdateSpoHod(spoID, 0)`. On OK
        /// with a positive ID, HODNOTY is stored, the ID is linked to the appliance and the button
        /// shows the checkbox icon.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            MezniHodnotyForm mzForm = new MezniHodnotyForm();

            int spoID = (lastNode.Tag as RevizeNodeSpotrebic).ID;
            int spoHodID = UpdateSpoHod(spoID, 0);
            mzForm.CurrID = spoHodID;
            if (mzForm.ShowDialog(this) == DialogResult.OK && mzForm.CurrID > 0)
            {
                BrabeTroData.Update(this.brabetroDS.HODNOTY);
                UpdateSpoHod(spoID, mzForm.CurrID);
                if (mzForm.CurrID > 0)
                    buttonMZ.Image = BrabeTro.Properties.Resources.checkbox;
            }
        }
        #endregion

        #endregion
    }
}

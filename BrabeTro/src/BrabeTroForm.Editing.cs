using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace BrabeTro
{
    /// <summary>The editing members of the main form that the other parts call.</summary>
    public partial class BrabeTroForm
    {
        #region edit mode

        /// <summary>Shows the panel of the node (Z, S, P or M and the row ID) in edit mode; a shown .revize file stays in view mode.</summary>
        private void StartEdit(string nodeName)
        {
            int id = int.Parse(nodeName.Substring(1));
            switch (nodeName[0])
            {
                case 'Z': ShowZakaznik(id, true); break;
                case 'S': ShowSlozka(id, true); break;
                case 'P': ShowSpotrebic(id, true); buttonMZ.Enabled = !revize; break;
                case 'M': ShowMereni(id, true); buttonMerMZ.Enabled = !revize; break;
            }
        }

        /// <summary>Puts the stored values back into the node's panel and leaves edit mode.</summary>
        private void CancelEdit(string nodeName)
        {
            int id = int.Parse(nodeName.Substring(1));
            BindingSource bs = nodeName[0] == 'Z' ? zAKAZNIKBindingSource : nodeName[0] == 'S' ? sTROMBindingSource
                : nodeName[0] == 'P' ? sPOTREBICBindingSource : mERENIBindingSource;
            foreach (Binding b in bs.CurrencyManager.Bindings)
                b.ReadValue();
            buttonMZ.Enabled = buttonMerMZ.Enabled = false;
            switch (nodeName[0])
            {
                case 'Z': ShowZakaznik(id, false); break;
                case 'S': ShowSlozka(id, false); break;
                case 'P': ShowSpotrebic(id, false); break;
                case 'M': ShowMereni(id, false); break;
            }
        }

        private void SelectAndEdit(TreeNode node)
        {
            treeView1.SelectNode(node, true);
            lastNode = node;
            StartEdit(node.Name);
        }

        private static void SetEmptyStrings(DataRow row)
        {
            foreach (DataColumn c in row.Table.Columns)
                if (c.DataType == typeof(string))
                    row[c] = "";
        }

        #endregion

        #region insert

        private void InsertZakaznik()
        {
            brabetroDS.ZAKAZNIKRow row = brabetroDS.ZAKAZNIK.NewZAKAZNIKRow();
            SetEmptyStrings(row);
            row.zakIDText = "Nový zákazník";
            brabetroDS.ZAKAZNIK.AddZAKAZNIKRow(row);
            BrabeTroData.Update(brabetroDS.ZAKAZNIK);
            TreeNode node = RevizeNodeZakaznik.Create(row);
            treeView1.Nodes.Add(node);
            SelectAndEdit(node);
        }

        /// <summary>
        /// A folder under the selected customer or folder; at an appliance, beside the appliance's
        /// folder.
        /// </summary>
        private void InsertSlozka()
        {
            if (lastNode == null || lastNode.Name[0] == 'M')
                return;
            TreeNode parent = lastNode.Name[0] == 'P' ? lastNode.Parent.Parent : lastNode;
            TreeNode z = parent;
            while (z.Parent != null)
                z = z.Parent;
            int zakID = ((RevizeNode)z.Tag).ID;
            int parID = parent.Name[0] == 'S' ? ((RevizeNode)parent.Tag).ID : 0;
            brabetroDS.STROMRow row = brabetroDS.STROM.AddSTROMRow(parID, zakID, 0, 0, "Nová složka", "");
            TreeRecalc(brabetroDS.STROM, zakID);
            BrabeTroData.Update(brabetroDS.STROM);
            TreeNode node = RevizeNodeStrom.Create(row);
            parent.Nodes.Add(node);
            SelectAndEdit(node);
        }

        /// <summary>An appliance in the selected folder, or beside the selected appliance, under the first free number.</summary>
        private void InsertSpotrebic()
        {
            if (lastNode == null)
                return;
            TreeNode folder = lastNode.Name[0] == 'P' ? lastNode.Parent : lastNode;
            if (folder.Name[0] != 'S')
                return;
            int treeID = ((RevizeNode)folder.Tag).ID;
            int number = folder.Nodes.Count + 1, existing;
            while (SpotrebicExists(number.ToString(), treeID, out existing))
                number++;

            brabetroDS.SPOTREBICRow row = brabetroDS.SPOTREBIC.NewSPOTREBICRow();
            SetEmptyStrings(row);
            row.spoIDText = number.ToString();
            row.spoStromID = treeID;
            row["spoNazev"] = "Nový spotřebič";
            row["spoTrida"] = (byte)0;
            row["spoInterval"] = 12;
            row["spoRevizedne"] = DateTime.Today;
            row["spoRevizenext"] = DateTime.Today.AddMonths(12);
            row["spoRevizeOK"] = false;
            row["spoPostupID"] = (byte)255;
            row["spoHodnotyID"] = 0;
            row["spoHodnotyOK"] = false;
            row["spoMereniID"] = 0;
            row["spoArchiv"] = false;
            brabetroDS.SPOTREBIC.AddSPOTREBICRow(row);
            BrabeTroData.Update(brabetroDS.SPOTREBIC);
            TreeNode node = RevizeNodeSpotrebic.Create(row);
            folder.Nodes.Add(node);
            SelectAndEdit(node);
        }

        /// <summary>A measurement of today for the selected appliance, with the first instrument, technician and supplier.</summary>
        private void InsertMereni()
        {
            if (lastNode == null || lastNode.Name[0] != 'P')
                return;
            TreeNode spoNode = lastNode;
            int spoID = ((RevizeNode)spoNode.Tag).ID;
            brabetroDS.MERENIRow row = NewMereniRow(spoID, DateTime.Today);
            brabetroDS.MERENI.AddMERENIRow(row);
            BrabeTroData.Update(brabetroDS.MERENI);
            UpdateSpotrebic(spoID);
            BrabeTroData.Update(brabetroDS.SPOTREBIC);
            TreeNode node = RevizeNodeMereni.Create(row);
            spoNode.Nodes.Add(node);
            spoNode.Expand();
            SelectAndEdit(node);
        }

        /// <summary>Unmeasured values are "---", as the R2051 import writes them.</summary>
        private brabetroDS.MERENIRow NewMereniRow(int spoID, DateTime date)
        {
            brabetroDS.MERENIRow row = brabetroDS.MERENI.NewMERENIRow();
            foreach (DataColumn c in row.Table.Columns)
            {
                if (c.DataType == typeof(string))
                    row[c] = c.ColumnName.StartsWith("merPozn") ? "" : "---";
                else if (c.DataType == typeof(bool))
                    row[c] = false;
            }
            row.merSpotrebicID = spoID;
            row["merDatmer"] = date;
            row["merSerNo"] = FirstID(brabetroDS.PRISTROJ);
            row["merTechnikID"] = FirstID(brabetroDS.TECHNIK);
            row["merDodavatelID"] = FirstID(brabetroDS.DODAVATEL);
            row["merFlagUriso"] = arrFlagRizo[arrFlagRizo.Length - 1];
            row["merFlagPrurez"] = arrPrurez[0];
            row.merHodnotyID = 0;
            return row;
        }

        private static byte FirstID(DataTable table)
        {
            return table.Rows.Count > 0 ? Convert.ToByte(table.Rows[0][0]) : (byte)0;
        }

        #endregion

        #region appliance updates

        /// <summary>
        /// Takes the appliance's last revision from its newest measurement: date, next date after the
        /// interval, result (merOk4) and spoMereniID, 0 when it has none.
        /// </summary>
        private void UpdateSpotrebic(int spoID)
        {
            brabetroDS.SPOTREBICRow spo = brabetroDS.SPOTREBIC.FindByspoID(spoID);
            if (spo == null)
                return;
            DataRow last = GetLastMereni(spoID, brabetroDS);
            if (last == null)
                spo["spoMereniID"] = 0;
            else
            {
                DateTime date = (DateTime)last["merDatmer"];
                int interval = spo["spoInterval"] is DBNull ? 0 : (int)spo["spoInterval"];
                spo["spoMereniID"] = last["merID"];
                spo["spoRevizedne"] = date;
                spo["spoRevizenext"] = date.AddMonths(interval);
                spo["spoRevizeOK"] = last["merOk4"].Equals(true);
            }
            // .NET pushes the changed row into the bound panel by itself; Mono's currency manager
            // does so only while it holds the row in an edit of its own, so the bindings are reset.
            sPOTREBICBindingSource.ResetBindings(false);
            TreeNode[] nodes = treeView1.Nodes.Find("P" + spoID, true);
            if (nodes.Length > 0)
            {
                ((RevizeNodeSpotrebic)nodes[0].Tag).Stav = spo["spoRevizeOK"].Equals(true);
                RevizeNodeSpotrebic.SetIcon(nodes[0], last != null, false);
            }
        }

        /// <summary>With hodID 0 returns the appliance's limit-value ID; otherwise stores hodID first.</summary>
        private int UpdateSpoHod(int spoID, int hodID)
        {
            brabetroDS.SPOTREBICRow row = brabetroDS.SPOTREBIC.FindByspoID(spoID);
            if (hodID > 0)
            {
                row["spoHodnotyID"] = hodID;
                BrabeTroData.Update(brabetroDS.SPOTREBIC);
            }
            return row["spoHodnotyID"] is DBNull ? 0 : (int)row["spoHodnotyID"];
        }

        /// <summary>With hodID 0 returns the measurement's limit-value ID; otherwise stores hodID first.</summary>
        private int UpdateMerHod(int merID, int hodID)
        {
            brabetroDS.MERENIRow row = brabetroDS.MERENI.FindBymerID(merID);
            if (hodID > 0)
            {
                row.merHodnotyID = hodID;
                BrabeTroData.Update(brabetroDS.MERENI);
            }
            return row["merHodnotyID"] is DBNull ? 0 : row.merHodnotyID;
        }

        /// <summary>
        /// Copies the appliance of node src into folder dst under newId ("" keeps its ID), with a
        /// limit-value row of its own and no measurements. Returns 0, or 1 when dst is no folder or
        /// already holds an appliance with that ID.
        /// </summary>
        private int CopySpotrebic(TreeNode src, TreeNode dst, string newId)
        {
            if (src.Name[0] != 'P' || dst == null || dst.Name[0] != 'S')
                return 1;
            brabetroDS.SPOTREBICRow srcRow = brabetroDS.SPOTREBIC.FindByspoID(((RevizeNode)src.Tag).ID);
            int treeID = ((RevizeNode)dst.Tag).ID, existing;
            string idText = newId != "" ? newId : srcRow.spoIDText;
            if (SpotrebicExists(idText, treeID, out existing))
                return 1;

            brabetroDS.SPOTREBICRow row = brabetroDS.SPOTREBIC.NewSPOTREBICRow();
            object[] items = srcRow.ItemArray;
            items[0] = null;
            row.ItemArray = items;
            row.spoIDText = idText;
            row.spoStromID = treeID;
            row["spoMereniID"] = 0;
            brabetroDS.HODNOTYRow hod = srcRow["spoHodnotyID"] is DBNull ? null : brabetroDS.HODNOTY.FindByhodID((int)srcRow["spoHodnotyID"]);
            if (hod != null)
            {
                brabetroDS.HODNOTYRow copy = brabetroDS.HODNOTY.NewHODNOTYRow();
                items = hod.ItemArray;
                items[0] = null;
                copy.ItemArray = items;
                brabetroDS.HODNOTY.AddHODNOTYRow(copy);
                BrabeTroData.Update(brabetroDS.HODNOTY);
                row["spoHodnotyID"] = copy.hodID;
            }
            brabetroDS.SPOTREBIC.AddSPOTREBICRow(row);
            dst.Nodes.Add(RevizeNodeSpotrebic.Create(row));
            return 0;
        }

        /// <summary>
        /// Moves the appliance of node src with its measurements into folder dst and puts a copy of
        /// the node there; the caller removes src. Returns 0, or 1 as CopySpotrebic does.
        /// </summary>
        private int MoveSpotrebic(TreeNode src, TreeNode dst)
        {
            if (src.Name[0] != 'P' || dst == null || dst.Name[0] != 'S' || src.Parent == dst)
                return 1;
            brabetroDS.SPOTREBICRow row = brabetroDS.SPOTREBIC.FindByspoID(((RevizeNode)src.Tag).ID);
            int treeID = ((RevizeNode)dst.Tag).ID, existing;
            if (SpotrebicExists(row.spoIDText, treeID, out existing))
                return 1;
            row.spoStromID = treeID;
            dst.Nodes.Add((TreeNode)src.Clone());
            return 0;
        }

        #endregion

        #region instrument buffer

        /// <summary>
        /// Turns the BUFER rows that carry a measurement into measurements of their appliances and
        /// removes those rows. bufData holds "column=value" pairs of MERENI separated by ';' and
        /// must name merSpotrebicID and merDatmer (yyyy-MM-dd); other rows stay.
        /// </summary>
        private void ReadBufTable()
        {
            List<int> changed = new List<int>();
            foreach (DataRow buf in brabetroDS.BUFER.Select())
            {
                Dictionary<string, string> values = new Dictionary<string, string>();
                foreach (string pair in buf["bufData"].ToString().Split(';'))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0)
                        values[pair.Substring(0, eq).Trim()] = pair.Substring(eq + 1).Trim();
                }
                int spoID;
                DateTime date;
                string text;
                if (!values.TryGetValue("merSpotrebicID", out text) || !int.TryParse(text, out spoID) || brabetroDS.SPOTREBIC.FindByspoID(spoID) == null
                    || !values.TryGetValue("merDatmer", out text) || !DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    continue;

                brabetroDS.MERENIRow mer = NewMereniRow(spoID, date);
                foreach (KeyValuePair<string, string> v in values)
                    if (mer.Table.Columns.Contains(v.Key) && v.Key != "merID" && v.Key != "merDatmer")
                        mer[v.Key] = v.Value;
                brabetroDS.MERENI.AddMERENIRow(mer);
                buf.Delete();
                TreeNode[] nodes = treeView1.Nodes.Find("P" + spoID, true);
                if (nodes.Length > 0)
                    nodes[0].Nodes.Add(RevizeNodeMereni.Create(mer));
                if (!changed.Contains(spoID))
                    changed.Add(spoID);
            }
            BrabeTroData.Update(brabetroDS.MERENI);
            foreach (int spoID in changed)
                UpdateSpotrebic(spoID);
            BrabeTroData.Update(brabetroDS.SPOTREBIC);
            BrabeTroData.Update(brabetroDS.BUFER);
        }

        #endregion
    }
}

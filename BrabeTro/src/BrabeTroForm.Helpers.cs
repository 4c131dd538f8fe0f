/*
 * Helper handlers for the main form. ReadCSV loads a semicolon-separated file into a DataTable.
 * The tree handlers keep the shared lastNode field in step with the multi-select tree view. The
 * search menu handlers combine lastNode and the selected location nodes into per-key filter
 * strings, which they hand to SearchViewForm. The measurement handlers colour text boxes against
 * the limit values, and one of them derives cos φ. The search and expand handlers read lastNode,
 * so they depend on a node having been clicked or selected first.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using LumenWorks.Framework.IO.Csv;

using MWCommon;
using MWControls;

namespace BrabeTro
{
	/// <summary>
	/// BrabeTro program - hlavní formulář
	/// </summary>
	public partial class BrabeTroForm : Form
	{
		#region csv data

		public static System.Data.DataTable ReadCSV(string file, string tablename)
		{
			System.Data.DataTable dtImport = new System.Data.DataTable(tablename);
			// The header row supplies the column names. The delimiter is ';', the quote is '"',
			// the escape is '\' and the comment character is '#'. Encoding.Default reads the file
			// in the system's ANSI code page.
			using (CsvReader csv = new CsvReader(new StreamReader(file, Encoding.Default), true, ';', '"', '\\', '#', true))
			{
				// Records shorter than the header get empty strings for their missing fields
				// instead of raising an error.
				csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
				int fieldCount = csv.FieldCount;
				string[] headers = csv.GetFieldHeaders();
				foreach (string h in headers)
				{
					dtImport.Columns.Add(h);
				}
				while (csv.ReadNextRecord())
				{
					// The radek copy exists only for the first-column test below. Rows whose first
					// field is blank are filled but never added, so they are dropped.
					string[] radek = new string[fieldCount];
					DataRow dr = dtImport.NewRow();
					for (int i = 0; i < fieldCount; i++) {
						dr[i] = csv[i];
						radek[i] = csv[i];
					}
					// prázdné řádky zahodíme
					if(radek[0].Trim() != "")
						dtImport.Rows.Add(dr);
				}
			}
			return dtImport;
	    }
		
		
		/// <summary>
		/// Yields treeID values as strings, ready for an IN list. When parID is 0 it yields every
		/// tree row of customer zakID. Otherwise zakID is ignored, and it yields the node and all
		/// its descendants by nested-set bounds within the node's own customer. For example, a node
		/// with left 2 and right 7 matches itself and children spanning 3–4 and 5–6.
		/// </summary>
		IEnumerable<string> NajdiUmisteni(int parID, int zakID)
		{
			DataRow[] nalezeneUmisteni = null;
			if (parID == 0)
				nalezeneUmisteni = brabetroDS.STROM.Select(string.Format("treeZakaznikID = {0}", zakID));
			else {
				brabetroDS.STROMRow selectedNode = brabetroDS.STROM.FindBytreeID(parID);
				nalezeneUmisteni = brabetroDS.STROM.Select(string.Format("treeLeft >= {0} and treeRight <= {1} and treeZakaznikID = {2}", selectedNode.treeLeft, selectedNode.treeRight, selectedNode.treeZakaznikID));
			}
			if(nalezeneUmisteni != null &&  nalezeneUmisteni.Length > 0)
				foreach (DataRow r in nalezeneUmisteni)
					yield return r["treeID"].ToString();
		}

		/// <summary>
		/// Yields the IDs of the selected nodes whose RevizeNode type is Strom and skips nodes of
		/// other types.
		/// </summary>
		private IEnumerable<int> getVybraneUmisteni()
		{
			foreach (MWTreeNodeWrapper tr in treeView1.SelNodes.Values)
			{
				RevizeNode n = tr.Node.Tag as RevizeNode;
				if (n.Typ == RevizeNodeType.Strom)
					yield return (int)n.ID;
			}
		}
		#endregion

		#region TreeView
		
		/// <summary>
		/// A left click only records lastNode. A right click first selects the node under the
		/// cursor, if it differs from lastNode, so the context menu acts on the node that was
		/// clicked.
		/// </summary>
		private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			Debug.WriteLine("NodeMouseClick: " + e.Node.ToString() + ", " + e.Button.ToString() + "(" + e.Clicks.ToString() + ")");
			if (e.Button == MouseButtons.Left) {
				lastNode = e.Node;
			} else if (e.Button == MouseButtons.Right) 	{
				TreeNode tn = treeView1.GetNodeAt(e.X, e.Y);
				if (lastNode != tn) {
					lastNode = tn;
					treeView1.SelectNode(lastNode, true);
				}

				System.Drawing.Point pt = new System.Drawing.Point(e.X, e.Y);
				// e.X and e.Y are in the tree's client coordinates, but
				// ContextMenuStrip.Show(Point) expects screen coordinates.
				pt = treeView1.PointToScreen(pt);
				contextMenuStrip1.Show(pt);
			}
		}

		/// <summary>
		/// lastNode is updated before MyOnSelectedNode runs, so that code sees the new selection.
		/// </summary>
		private void treeView1_AfterSelNodeChanged(object sender, EventArgs e)
		{
			Debug.Write("AfterSelNodeChanged: ");
			if (treeView1.SelNode != null)
			{
				Debug.WriteLine(treeView1.SelNode.ToString());
				CheckSelectedLevels(treeView1.SelNode);
				lastNode = treeView1.SelNode;
				MyOnSelectedNode();
			}
			else
			{
				Debug.WriteLine("no node selected");
			}
		}
		#endregion
		
		#region utility

		// půnik pro nastavení šířky rozbalných
		public void ComboDropDownWidth_DropDown(object sender, System.EventArgs e)
		{
			ComboBox senderComboBox = (ComboBox)sender;
			int DropDownWidth = senderComboBox.DropDownWidth;
			Graphics g = senderComboBox.CreateGraphics();
			Font f = senderComboBox.Font;

			// Calculate if vertical scrollbar is required
			int vertScrollBarWidth = (senderComboBox.Items.Count > senderComboBox.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;

			foreach (object s in ((ComboBox)sender).Items)
			{
				int newWidth = (int)g.MeasureString(s.ToString(), f).Width + vertScrollBarWidth;
				if (DropDownWidth < newWidth)
				{
					DropDownWidth = newWidth;
				}
			}
			senderComboBox.DropDownWidth = DropDownWidth;
		}
		#endregion

		#region menu
		private void rozbalitVšeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (lastNode != null) {
				// BeginUpdate and EndUpdate suppress repainting while the whole subtree expands.
				treeView1.BeginUpdate();
				lastNode.ExpandAll();
				treeView1.EndUpdate();
			}
		}
		private void textBox_EnterKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Pressing Enter moves focus to the next control by simulating Tab.
			if (e.KeyCode == Keys.Return)
				System.Windows.Forms.SendKeys.Send("{TAB}");
		}

		private void oAplikaciToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AboutForm f = new AboutForm();
			f.ShowDialog(this);
		}

		private void konecToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void treeView1_KeyDown(object sender, KeyEventArgs e)
		{
			// aktivovat všechny vybrané
			if (e.Control && e.KeyCode == Keys.A) {
				// CheckSelectedLevels runs only when more than one node is selected.
				if (treeView1.SelNodes != null && treeView1.SelNodes.Count > 1) {
					CheckSelectedLevels(lastNode);
				}
			}
		}

		#endregion
		private void vyhledatMenuItem_Click(object sender, EventArgs e)
		{
			Hashtable h = new Hashtable();
			List<string> nalezeneUmisteni = new List<string>();
			// This gathers the selected locations plus all their descendants. A parent and child
			// selected together produce duplicate IDs, which do no harm in an IN list.
			foreach (int umistID in getVybraneUmisteni())
				nalezeneUmisteni.AddRange(NajdiUmisteni(umistID, 0));

			TreeNode z = lastNode;
			// Walks from lastNode up to the root, whose RevizeNode ID is used as the customer ID.
			for (; z.Parent != null; z = z.Parent) ;
			int zakID = (int)((RevizeNode)z.Tag).ID;


			h.Add("ZAKAZNIK", String.Format("zakID = {0}", zakID));
			// In the nested set, treeRight − treeLeft = 1 marks leaf nodes. With selected IDs 4
			// and 9 this becomes "... and treeID IN (4, 9)". With no selection, all of the
			// customer's leaves match.
			string filterp = string.Format("treeRight - treeLeft = 1 and treeZakaznikID = {0}", zakID);
			if (nalezeneUmisteni.Count > 0)
				filterp += " and treeID IN (" + string.Join(", ", nalezeneUmisteni.ToArray()) + ")";
			h.Add("STROM", filterp);
			h.Add("SPOTREBIC", "");
			SearchViewForm f = new SearchViewForm();
			f.sfiltr = h;
			f.ShowDialog(this);
		}

		private void vyhledatExpirovaneMenuItem_Click(object sender, EventArgs e)
		{
			VyhledatProsleForm f = new VyhledatProsleForm();
			// The filters are built only if the date dialog is confirmed with OK.
			if (f.ShowDialog(this) == DialogResult.OK) {
				string datumDo = f.DatumDo;
				Hashtable h = new Hashtable();
				List<string> nalezeneUmisteni = new List<string>();
				foreach (int umistID in getVybraneUmisteni())
					nalezeneUmisteni.AddRange(NajdiUmisteni(umistID, 0));

				TreeNode z = lastNode;
				for (; z.Parent != null; z = z.Parent) ;
				int zakID = (int)((RevizeNode)z.Tag).ID;

				h.Add("ZAKAZNIK", String.Format("zakID = {0}", zakID));
				string filterp = string.Format("treeRight - treeLeft = 1 and treeZakaznikID = {0}", zakID);
				if (nalezeneUmisteni.Count > 0)
					filterp += " and treeID IN (" + string.Join(", ", nalezeneUmisteni.ToArray()) + ")";
				h.Add("STROM", filterp);
				// The same location filters are used as for the plain search, plus an appliance
				// condition that spoRevizenext is on or before the chosen date, written as a
				// #-delimited date literal.
				h.Add("SPOTREBIC", string.Format("spoRevizenext <= #{0}#", datumDo));
				SearchViewForm sf = new SearchViewForm();
				sf.sfiltr = h;
				sf.ShowDialog(this);
			}
		}

		#region Měření
		/// <summary>
		/// Each measurement box turns MistyRose when limits are loaded and check_value rejects the
		/// value for its key. With no limits loaded, every box stays white.
		/// </summary>
		private void merRpTextBox_TextChanged(object sender, EventArgs e)
		{
			TextBox tb = (TextBox)sender;
			if (mezniHodnoty.Count > 0 && !check_value(sender, "Rpe"))
				tb.BackColor = Color.MistyRose;
			else
				tb.BackColor = Color.White;
		}

		private void merRp10aTextBox_TextChanged(object sender, EventArgs e)
		{
			TextBox tb = (TextBox)sender;
			if (mezniHodnoty.Count > 0 && !check_value(sender, "Rpe10a"))
				tb.BackColor = Color.MistyRose;
			else
				tb.BackColor = Color.White;
		}

		private void merDu10aTextBox_TextChanged(object sender, EventArgs e)
		{
			TextBox tb = (TextBox)sender;
			if (mezniHodnoty.Count > 0 && !check_value(sender, "Du10a"))
				tb.BackColor = Color.MistyRose;
			else
				tb.BackColor = Color.White;
		}

		private void merRizolTextBox_TextChanged(object sender, EventArgs e)
		{
			TextBox tb = (TextBox)sender;
			if (mezniHodnoty.Count > 0 && !check_value(sender, "Rizo"))
				tb.BackColor = Color.MistyRose;
			else
				tb.BackColor = Color.White;
		}

		private void merIL_TextChanged(object sender, EventArgs e)
		{
			TextBox tb = (TextBox)sender;
			if (mezniHodnoty.Count > 0 && !check_value(sender, "IL"))
				tb.BackColor = Color.MistyRose;
			else
				tb.BackColor = Color.White;
		}

		private void merIT_TextChanged(object sender, EventArgs e)
		{
			TextBox tb = (TextBox)sender;
			if (mezniHodnoty.Count > 0 && !check_value(sender, "IT"))
				tb.BackColor = Color.MistyRose;
			else
				tb.BackColor = Color.White;
		}
		private void merPCTextBox_TextChanged(object sender, EventArgs e)
		{
			// cos φ = PC / PZ, computed only when both values parse and are positive; for example,
			// 1.8 / 2.0 gives 0.9. Otherwise the result is "0", and if either box is empty the
			// result box is left untouched.
			if (merPCTextBox.Text != "" && merPZTextBox.Text != "") {
				float? pc = parseSingle(merPCTextBox.Text);
				float? pz = parseSingle(merPZTextBox.Text);
				if (pc != null && pz != null && pz > 0 && pc > 0) {
					float? cosfi = pc / pz;
					merCosFiTextBox.Text = string.Format("{0}", cosfi);
				} else {
					merCosFiTextBox.Text = "0";
				}

			}
		}
		#endregion

		#region Progress

		void xmlData_Progress(object sender, EventArgs e)
		{
			// Each Progress event advances the progress form by one step.
			ProgressForm.Increment();
		}
	
		#endregion
	}
}

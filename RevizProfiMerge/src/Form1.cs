/*
 * Lets the user pick a .revize file and merges its records into the local BrabeTro.sdf database,
 * logging each step in the output box. On load, the form fills a typed dataset from the SQL CE
 * source and builds an XML source over the same table schema. When a file is chosen, its rows are
 * read into an empty clone of that dataset and marked as new. They are then merged table by table
 * into the loaded data, after a backup of the database. The left/right values of each customer's
 * tree are recomputed, and all tables are written back.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BrabeTro
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new BrabeTroForm());
        }
    }

    public class BrabeTroForm : Form
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.brabetroDS = new BrabeTro.brabetroDS();
            this.button1 = new System.Windows.Forms.Button();
            this.outputBox = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.brabetroDS)).BeginInit();
            this.SuspendLayout();
            // 
            // brabetroDS
            // 
            this.brabetroDS.DataSetName = "brabetroDS";
            this.brabetroDS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(222, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Otevřít soubor prohlížeče (.revize)";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // outputBox
            // 
            this.outputBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.outputBox.Location = new System.Drawing.Point(12, 66);
            this.outputBox.Name = "outputBox";
            this.outputBox.Size = new System.Drawing.Size(584, 286);
            this.outputBox.TabIndex = 1;
            this.outputBox.Text = "";
            // 
            // BrabeTroForm
            // 
            this.ClientSize = new System.Drawing.Size(608, 364);
            this.Controls.Add(this.outputBox);
            this.Controls.Add(this.button1);
            this.Name = "BrabeTroForm";
            this.Text = "RevizProfi Merge";
            this.Load += new System.EventHandler(this.BrabeTroForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.brabetroDS)).EndInit();
            this.ResumeLayout(false);

        }

        private brabetroDS brabetroDS;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.RichTextBox outputBox;

        public SqlCeRevizeDataSource BrabeTroData;
        public XmlRevizeDataSource XMLBrabeTroData;
        string backupPath;

        public BrabeTroForm()
        {
            InitializeComponent();
        }

        private void BrabeTroForm_Load(object sender, EventArgs e)
        {
            backupPath = Application.StartupPath + "\\backup";

            // The dataset is filled only after both sources exist, so the XML source is built over
            // the still-empty tables of the same schema.
            BrabeTroData = new SqlCeRevizeDataSource(Application.StartupPath + "\\BrabeTro.sdf", "1.6.0.0", true);
            XMLBrabeTroData = new XmlRevizeDataSource(brabetroDS.Tables, "1.6.0.0");

            BrabeTroData.Fill(brabetroDS.Tables);

        }

        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.DefaultExt = "revize";
            fd.Filter = "Soubory REVIZEview|*.revize";
            fd.RestoreDirectory = true;
            fd.Title = "Otevřít soubor REVIZEview";
            fd.CheckFileExists = true;

            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                // Clone copies the schema but no rows, so the file's records load into empty
                // tables with the same names and columns.
                brabetroDS _ds = (brabetroDS)brabetroDS.Clone();

                // read records from file
                XMLBrabeTroData.OpenFromFile(fd.FileName);
                XMLBrabeTroData.Fill(_ds.Tables);

                mergeDataFromDS(_ds);
            }
        }

        private void mergeDataFromDS(brabetroDS _ds)
        {
            outputBox.Clear();
            outputBox.AppendText("START\n");

            outputBox.AppendText("Creating backup ...\n");
            BrabeTroData.Backup(backupPath);

            outputBox.AppendText("MERGE tables ...\n");
            foreach (DataTable dt in _ds.Tables)
            {
                // Because the clone shares the schema, every incoming table has a same-named
                // counterpart in the loaded dataset.
                DataTable _dt = brabetroDS.Tables[dt.TableName];


                // for all new records set RowState to DataRowState.Added
                foreach (DataRow dr in dt.Rows)
                    dr.SetAdded();


                outputBox.AppendText(string.Format(">> {0}, {1} records\n", _dt.TableName, _dt.Rows.Count));
                outputBox.AppendText(string.Format("<< {0}, {1} records\n", dt.TableName, dt.Rows.Count));

                // The incoming rows were set to Added just above, so they stay Added after the
                // merge and the later Update inserts them. With preserveChanges false, incoming
                // values win where primary keys match.
                _dt.Merge(dt, false, MissingSchemaAction.Add);

            }

            outputBox.AppendText("TREE recalc ...\n");
            // recalc tree
            foreach (DataRow dr in brabetroDS.Tables["ZAKAZNIK"].Rows)
            {
                // Each customer is numbered separately from 0, starting with its top-level nodes
                // (treeParID 0).
                treeRecalcInt(brabetroDS.Tables["STROM"], 0, (int)dr["zakID"], 0);
            }

            outputBox.AppendText("UPDATE DB file ...\n");
            // The backup was taken before any rows were merged, so it holds the database as it was
            // before this merge.
            BrabeTroData.Update(brabetroDS.Tables);


            outputBox.AppendText("END\n");
        }


        /// <summary>
        /// Rebuilds branches in the tree
        /// </summary>
        /// <param name="treeTable">reference to DataTable with records of organization</param>
        /// <param name="parID">parent dependence</param>
        /// <param name="zakID">customer whose tree is rebuilt</param>
        /// <param name="left">internal parameter to rebuild the tree</param>
        private int treeRecalcInt(DataTable treeTable, int parID, int zakID, int left)
        {
            // calc left and right parameters required to make a tree structure
            int right = left + 1;
            // Children are sorted by treeText, so siblings get ascending left/right values in text
            // order.
            DataRow[] childRows = treeTable.Select("treeParID = " + parID.ToString() + " and treeZakaznikID = " + zakID.ToString(), "treeText");
            if (childRows != null && childRows.Length > 0)
            {
                for (int i = 0; i < childRows.Length; i++)
                {
                    // Each child's subtree continues numbering from the running right value.
                    // Example: a root with one leaf child A gives the call for A left=1, so A gets
                    // left 1 and right 2, and the call returns 3.
                    right = treeRecalcInt(treeTable, (int)childRows[i]["treeID"], zakID, right);
                }
            }
            // The virtual root (parID 0) has no row, so its bounds are not stored.
            if (parID > 0)
            {
                DataRow[] parentRows = treeTable.Select("treeID = " + parID.ToString());
                if (parentRows != null && parentRows.Length == 1)
                {
                    parentRows[0]["treeRight"] = right;
                    parentRows[0]["treeLeft"] = left;
                }
            }
            // The value after this node's right bound is where the next sibling starts. In the
            // example, the root call returns 4.
            return right + 1;
        }

        /// <summary>
        /// Logs the row action and the first column of the affected row.
        /// </summary>
        private void Row_Changed(object sender, DataRowChangeEventArgs e)
        {
            outputBox.AppendText("Row Changed " + e.Action.ToString() + "\t" + e.Row.ItemArray[0] + "\n");
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace BrabeTro
{
    /// <summary>What may be done at the selected tree node.</summary>
    [Flags]
    public enum RightsEnum
    {
        AddZakaznik = 1,
        AddSlozka = 2,
        AddSpotrebic = 4,
        AddMereni = 8,
        Clone = 16,
        Copy = 32,
        Cut = 64,
        Paste = 128
    }

    /// <summary>The appliance nodes put aside by Vyjmout (delete set) or Kopírovat.</summary>
    public class TUlozit
    {
        public List<TreeNode> index = new List<TreeNode>();
        public bool delete;

        public void Clear()
        {
            index.Clear();
            delete = false;
        }
    }

    public enum RevizeNodeType
    {
        Zakaznik,
        Strom,
        Spotrebic,
        Mereni
    }

    /// <summary>
    /// Tag of a tree node. The node's Name is the type letter (Z, S, P, M) and the row ID.
    /// </summary>
    public class RevizeNode
    {
        public int ID;
        public RevizeNodeType Typ;

        protected static TreeNode CreateNode(RevizeNode tag, char letter, string text, int image)
        {
            TreeNode node = new TreeNode(text, image, image);
            node.Name = letter + tag.ID.ToString();
            node.Tag = tag;
            return node;
        }
    }

    public class RevizeNodeZakaznik : RevizeNode
    {
        public static TreeNode Create(DataRow row)
        {
            RevizeNodeZakaznik tag = new RevizeNodeZakaznik { ID = (int)row["zakID"], Typ = RevizeNodeType.Zakaznik };
            return CreateNode(tag, 'Z', row["zakIDText"].ToString(), 0);
        }
    }

    public class RevizeNodeStrom : RevizeNode
    {
        public static TreeNode Create(DataRow row)
        {
            RevizeNodeStrom tag = new RevizeNodeStrom { ID = (int)row["treeID"], Typ = RevizeNodeType.Strom };
            return CreateNode(tag, 'S', row["treeText"].ToString(), 1);
        }
    }

    public class RevizeNodeSpotrebic : RevizeNode
    {
        /// <summary>Result of the last revision (spoRevizeOK).</summary>
        public bool Stav;

        public static TreeNode Create(DataRow row)
        {
            RevizeNodeSpotrebic tag = new RevizeNodeSpotrebic { ID = (int)row["spoID"], Typ = RevizeNodeType.Spotrebic };
            tag.Stav = row["spoRevizeOK"].Equals(true);
            TreeNode node = CreateNode(tag, 'P', "[" + row["spoIDText"] + "] " + row["spoNazev"], 0);
            SetIcon(node, !(row["spoMereniID"] is DBNull) && (int)row["spoMereniID"] > 0, false);
            return node;
        }

        /// <summary>
        /// Measured appliances show their result (ok 2, failed 4), others the plain icon 6; a cut
        /// appliance takes the marked variant one index further.
        /// </summary>
        public static void SetIcon(TreeNode node, bool hasChildren, bool cut)
        {
            RevizeNodeSpotrebic tag = node.Tag as RevizeNodeSpotrebic;
            int image = !hasChildren ? 6 : (tag != null && tag.Stav ? 2 : 4);
            if (cut)
                image++;
            node.ImageIndex = node.SelectedImageIndex = image;
        }
    }

    public class RevizeNodeMereni : RevizeNode
    {
        public static TreeNode Create(DataRow row)
        {
            RevizeNodeMereni tag = new RevizeNodeMereni { ID = (int)row["merID"], Typ = RevizeNodeType.Mereni };
            string text = row["merDatmer"] is DBNull ? "" : ((DateTime)row["merDatmer"]).ToString("yyyy-MM-dd");
            return CreateNode(tag, 'M', text, 0);
        }
    }

    /// <summary>An item of a combo box list: ValueMember "Key", DisplayMember "Value".</summary>
    public class DicEntry
    {
        public DicEntry(object key, string value)
        {
            Key = key;
            Value = value;
        }

        public object Key { get; private set; }
        public string Value { get; private set; }

        public override string ToString() { return Value; }
    }

    /// <summary>Folders before appliances before measurements; names in order, measurements newest first.</summary>
    public class TreeComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            TreeNode a = (TreeNode)x, b = (TreeNode)y;
            int kind = "ZSPM".IndexOf(a.Name[0]) - "ZSPM".IndexOf(b.Name[0]);
            if (kind != 0)
                return kind;
            if (a.Name[0] == 'M')
                return string.CompareOrdinal(b.Text, a.Text);
            return string.Compare(a.Text, b.Text, StringComparison.CurrentCulture);
        }
    }

    /// <summary>Settings read from Revize.xml: a key is the element path below the root, e.g. "Strom/Oddelovac".</summary>
    public class XmlSettings
    {
        private readonly XmlDocument doc = new XmlDocument();

        public XmlSettings(string file)
        {
            if (File.Exists(file))
                doc.Load(file);
        }

        public string Get(string key, string def)
        {
            XmlNode node = doc.DocumentElement == null ? null : doc.DocumentElement.SelectSingleNode(key);
            return node != null ? node.InnerText : def;
        }

        public float Get(string key, float def)
        {
            float value;
            return float.TryParse(Get(key, ""), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : def;
        }
    }

    /// <summary>The report side: keeps the tables and the folder of the report layouts.</summary>
    public static class RevizeReport
    {
        public static DataTableCollection Tables;
        public static string LayoutDir;

        public static void Init(DataTableCollection tables, string layoutDir)
        {
            Tables = tables;
            LayoutDir = layoutDir;
        }
    }
}

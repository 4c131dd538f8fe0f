/*
 * Describes one row of the revision tree: an entity type and uid that form a text key, two column
 * values and a pair of icon indices. Create builds a node from a Customer, Place, Equipment or
 * Measurement and picks icons from its state. UpdateNode writes the columns and icon into a
 * DevExpress TreeListNode and stores the struct in its Tag, from which Parse(object) reads it
 * back. Parse(string) reverses KeyField.
 */
using System;
using DevExpress.XtraTreeList.Nodes;
using PelneNo.Dao;
using PelneNo.BussinessObjects;

namespace PelneNo.Components
{
    /// <summary>
    /// Because this is a struct, copies share the same Data and Icons arrays, so changing an
    /// element through one copy shows in the others.
    /// </summary>
    public struct RevizeNode
    {
        public RevizeNodeType Entity;
        public int Uid;
        public string Path;
        public object[] Data;
        public int[] Icons;
        public string ParentField;

        public RevizeNode(RevizeNodeType type, int uid)
        {
            Entity = type;
            Uid = uid;
            Path = "";
            Data = new object[2];
            // -1 means no image until a Create overload sets the icons.
            Icons = new int[2] { -1, -1 };
            ParentField = "";
        }

        public RevizeNode(RevizeNodeType type, int uid, RevizeNode parent) : this(type, uid)
        {
            ParentField = parent.KeyField;
        }

        public string KeyField
        {
            get
            {
                // For example, a Place with uid 42 gives "Place:42", which Parse(string) turns
                // back into the same type and uid.
                return String.Format("{0}:{1}", Enum.GetName(typeof(RevizeNodeType), Entity), Uid);
            }
        }

        public int IconField
        {
            get
            {
                return Icons[0];
            }
        }

        public static RevizeNode None
        {
            get
            {
                return new RevizeNode(RevizeNodeType.None, 0);
            }
        }

        public static RevizeNode Parse(object nodeTag)
        {
            if (nodeTag != null && nodeTag is RevizeNode)
            {
                return (RevizeNode)nodeTag;
            }
            return RevizeNode.None;
        }

        /// <summary>
        /// Accepts only "Type:number". The type name is matched case-insensitively, and any parse
        /// error yields None. The result has an empty Path, null Data and no icons.
        /// </summary>
        public static RevizeNode Parse(String keyField)
        {
            String[] nodeInfo = keyField.Split(':');
            if (nodeInfo.Length != 2)
            {
                return None;
            }
            try
            {
                RevizeNodeType nodeEntity = (RevizeNodeType)Enum.Parse(typeof(RevizeNodeType), nodeInfo[0], true);
                int nodeParam = int.Parse(nodeInfo[1]);
                return new RevizeNode(nodeEntity, nodeParam);
            }
            catch (Exception)
            {
                return None;
            }
        }

        /// Создать RevizeNode по объекту доступа к данным
        public static RevizeNode Create(Object obj)
        {
            if (obj is Customer)
            {
                return Create((Customer)obj);
            }
            else if (obj is Place)
            {
                return Create((Place)obj);
            }
            else if (obj is Equipment)
            {
                return Create((Equipment)obj);
            }
            else if (obj is Measurement)
            {
                return Create((Measurement)obj);
            }
            return RevizeNode.None;
        }
        public static RevizeNode Create(Customer cust)
        {
	        RevizeNode node = new RevizeNode(RevizeNodeType.Customer, cust.uid);
	        node.Path = cust.Id;
	        node.Data[0] = TreeViewColumns.GetCustomerValue(cust, 0);
	        node.Data[1] = TreeViewColumns.GetCustomerValue(cust, 1);
	        node.Icons[0] = 0;
	        node.Icons[1] = 1;
	        return node;
        }
        public static RevizeNode Create(Place place)
        {
	        RevizeNode node = new RevizeNode(RevizeNodeType.Place, place.uid);
	        node.Path = place.Name;
	        node.Data[0] = place.Name;
	        node.Data[1] = "";
	        node.Icons[0] = 2;
	        node.Icons[1] = 3;
	        return node;
        }
        public static RevizeNode Create(Equipment equip)
        {
	        RevizeNode node = new RevizeNode(RevizeNodeType.Equipment, equip.uid);
	        node.Path = equip.Id;
	        node.Data[0] = TreeViewColumns.GetEquipmentValue(equip, 0);
	        node.Data[1] = TreeViewColumns.GetEquipmentValue(equip, 1);
	        if (!equip.Archive)
	        {
		        // Active equipment uses 4 when measured with Status true, 6 when measured with
		        // Status false, and 8 when not measured. Archived equipment uses the same scheme
		        // shifted by 10, giving 14, 16 and 18.
		        node.Icons[0] = equip.HasMeasurements ? (equip.Status ? 4 : 6) : 8;
	        }
	        else
	        {
		        node.Icons[0] = equip.HasMeasurements ? (equip.Status ? 14 : 16) : 18;
	        }
	        // The second icon is the next index, so 4 pairs with 5.
	        node.Icons[1] = node.Icons[0] + 1;
	        return node;
        }
        public static RevizeNode Create(Measurement meas)
        {
	        RevizeNode node = new RevizeNode(RevizeNodeType.Measurement, meas.uid);
	        // ToShortDateString follows the current culture, so Path depends on it.
	        node.Path = meas.Date.ToShortDateString();
	        node.Data[0] = meas.Date;
	        node.Data[1] = "";
	        node.Icons[0] = meas.Status ? 10 : 12;
	        node.Icons[1] = node.Icons[0] + 1;
	        return node;
        }

        public void UpdateNode(TreeListNode node)
        {
            // Exactly two columns are filled. Null shows as an empty string and DateTime values as
            // short dates.
            for (int n = 0; n < 2; ++n)
            {
                String value = ""; Object objValue = Data[n];
                if (objValue != null)
                {
                    value = (objValue is DateTime) ? ((DateTime)objValue).ToShortDateString() : objValue.ToString();
                }
                node.SetValue(n, value);
            }
            // Only Icons[0] is shown, for both the normal and the selected state.
            node.ImageIndex = node.SelectImageIndex = Icons[0];
            // Tag keeps a boxed copy of the struct so Parse(object) can recover the node later.
            node.Tag = this;
        }
    }
}

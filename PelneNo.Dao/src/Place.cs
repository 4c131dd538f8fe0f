using System;
using System.Collections;
using PelneNo.Interfaces;
using PelneNo.Exceptions;

namespace PelneNo.Dao
{
	/// <summary>
	/// Summary description for Place RtDao object.
	/// </summary>
	public class Place:IVersionedObject, IAttachments
	{
		/// <summary>
		/// Database id for current place
		/// </summary>
		protected int _id;
		/// <summary>
		/// Current place name
		/// </summary>
		protected string name="";
		/// <summary>
		/// Alternative name for sorting
		/// </summary>
		protected string sortingKey="";
		/// <summary>
		/// Parent place of given place
		/// </summary>
		protected Place parent;
		/// <summary>
		/// Customer, which owns this place
		/// </summary>
		protected Customer owner;
		/// <summary>
		/// Left relocation "pointer" used by preorder traversal
		/// </summary>
		protected int left;
		/// <summary>
		/// Right relocation "pointer" used by preorder traversal
		/// </summary>
		protected int right;
		/// <summary>
		/// Last modification note
		/// </summary>
		protected string note="";
		/// <summary>
		/// List of linked documents
		/// </summary>
		protected IList attachments;
		/// <summary>
		/// Places located directly under this one
		/// </summary>
		protected PlaceCollection childs;
		/// <summary>
		/// Collection of equipment attached to this specific place
		/// </summary>
		protected EquipmentCollection equipments;
		/// <summary>
		/// List of customer values - see customer values splitting to UserValue classes
		/// </summary>
		protected System.Collections.Generic.IList<UserValue> values;
		/// <summary>
		/// Corresponding creation date for the database
		/// </summary>
		protected DateTime createdDate;
		/// <summary>
		/// Corresponding modification date for the database
		/// </summary>
		protected DateTime modifiedDate;

		#region Constructors
		
		/// <summary>
		/// Instantiates the Place
		/// </summary>
		public Place()
		{
			// Every new place starts with five empty user values, so code that reads UserValues by
			// index 0 to 4 finds an entry even before any value is set.
			this.values = new System.Collections.Generic.List<UserValue>();

			for(int i=0;i<5; ++i)
				this.values.Add(new UserValue("",""));

			this.attachments = new System.Collections.Generic.List<object>();
			childs = new PlaceCollection();
			equipments = new EquipmentCollection();
			this.createdDate = this.modifiedDate = DateTime.Now;
		}
		
		/// <summary>
		/// Instantiates the Place
		/// </summary>
		/// <param name="name">Place's name</param>
		/// <param name="parent">Owning customer or parent place</param>
		public Place(string name, object parent):this()
		{
			this.name = name;	

			// A Customer argument makes this a root place with no parent. Any other argument is
			// cast to Place, so a null or an object of another type leaves parent null and the
			// Owner lookup below throws.
			if(parent is Customer)
			{
				this.owner = parent as Customer;
				this.parent = null;		
			}
			else
			{
				this.parent = parent as Place;
				// A child place always takes the customer of its parent and never keeps its own.
				this.owner = this.parent.Owner;		
			}
		}

		/// <summary>
		/// Instantiates the Place
		/// </summary>
		/// <param name="name">Place's name</param>
		public Place(string name):this()
		{
			this.name = name;	
		}

		#endregion
		#region Properties

		/// <summary>
		/// Unique identification
		/// </summary>
		public virtual int uid 
		{
			// Stays 0 until the database assigns an id. Code elsewhere uses uid == 0 to recognise
			// an object that has not been saved yet.
			get { return _id; }
		}

		/// <summary>
		/// Getter/setter for Name property
		/// </summary>
		public virtual string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Getter/setter for SortingKey property
		/// </summary>
		public virtual string SortingKey
		{
			get { return sortingKey; }
			set { sortingKey = value; }
		}

		/// <summary>
		/// Getter/setter for Parent property
		/// </summary>
		public virtual Place Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		/// <summary>
		/// Getter/setter for Owner property
		/// </summary>
		public virtual Customer Owner
		{
			get { return owner; }
			set { owner = value; }
		}
		
		/// <summary>
		/// Getter/setter for Left property
		/// </summary>
		public virtual int Left
		{
			get { return left; }
			set { left = value; }
		}

		/// <summary>
		/// Getter/setter for Right property
		/// </summary>
		public virtual int Right
		{
			get { return right; }
			set { right = value; }
		}

		/// <summary>
		/// Getter/setter for Note property
		/// </summary>
		public virtual string Note
		{
			get { return note; }
			set { note = value; }
		}

		/// <summary>
		/// Virtual property gives current place level calculated by parent's level + 1
		/// </summary>
		public virtual int Level
		{
			get 
			{
				// The depth is worked out each time by walking up the parents. A root place is
				// level 1, and its grandchild is level 3.
				if(this.Parent!=null)
				{
					return Parent.Level + 1;
				}
				else
				{
					return 1;
				}
			}
		}

		/// <summary>
		/// Virtual property gives highest level of child element
		/// </summary>
		public virtual int HighestLevel
		{
			get 
			{
				// A place with no children counts as height 1. A place whose deepest chain is
				// child then grandchild reports 3.
				if(this.Childs!=null && this.Childs.Count > 0)
				{
					int result = 1;
					foreach(Place child in this.Childs)
					{
						int tempresult = child.HighestLevel + 1;
						if(tempresult > result)
						{
							result = tempresult;
						}
					}
					return result;
				}
				else
				{
					return 1;
				}
			}
		}

		/// <summary>
		/// Attached documents to this specific place
		/// </summary>
		public virtual IList Attachments
		{
			get { return attachments; }
			set { attachments = value; }
		}

		/// <summary>
		/// Collection of child places (places in the same location)
		/// </summary>
		public virtual PlaceCollection Childs
		{
			get { return childs; }
			set { childs = value; }
		}

		/// <summary>
		/// Virtual property gives path between the root element and current element as an ArrayList
		/// </summary>
		public virtual IList Path
		{
			get 
			{
				// Each step inserts at index 0, so the list runs from the root down to this place,
				// with this place last.
				IList result = new System.Collections.ArrayList();
				Place path = this;
				while(path != null)
				{			
					result.Insert(0, path);
					path = path.Parent;
				}
				return result;
			}
		}

		/// <summary>
		/// Virtual property gives information, if current place is last in hierarchy 
		/// </summary>
		public virtual bool IsLast
		{
			get
			{
				// Follows the nested-set rule that a node with no descendants has Right equal to
				// Left + 1. The result is only as current as the stored Left and Right values, not
				// the in-memory Childs list.
				return Right - Left == 1;
			}
		}

		/// <summary>
		/// Equipments placed into this place (location)
		/// </summary>
		public virtual EquipmentCollection Equipments
		{
			get { return equipments; }
			set { equipments = value; }
		}
		
		/// <summary>
		/// User values (custom columns with user values)
		/// </summary>
		public virtual IList UserValues
		{
			get { return (IList)values; }
			set { values = (System.Collections.Generic.IList<UserValue>)value; }
		}
		#endregion
		#region Methods
		/// <summary>
		/// Prints the name of current place
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Sort list of places
		/// </summary>
		/// <param name="places"></param>
		public static void Sort(IList places)
		{
			// Sorts the given list in place through the adapter, by Name, using PlaceComparer.
			ArrayList.Adapter(places).Sort(new PelneNo.Dao.PlaceComparer());
		}

		/// <summary>
		/// Appends new child to this place
		/// </summary>
		/// <param name="newPlace"></param>
		public virtual void AddChild(Place newPlace)
		{
			// The tree has at most four levels. A parent at level 4 cannot take children, and the
			// new subtree's height plus the parent's level must not exceed 4. A parent at level 2
			// can accept a subtree of height 2 at most.
			if(Level > 3)
			{
				throw new PlaceCreationFailedException("Level of parent place is greather than 3");
			}
			else if((newPlace.HighestLevel + Level) > 4)
			{
				throw new PlaceCreationFailedException("Tree structure couldn't be deeper than 4 levels");
			}
			else if(Equipments.Count > 0)
			{
				throw new PlaceCreationFailedException("Equipments already exists in parent place");
			}
			
			// Only the new child's own Owner is set here. Owners of deeper places in the added
			// subtree are left as they were; ChangeOwner updates the whole subtree.
			newPlace.Parent = this;
			newPlace.Owner = Owner;
			this.childs.Add(newPlace);
			Sort(this.childs);			
		}

		/// <summary>
		/// Removes child place from childs list
		/// </summary>
		/// <param name="placeToRemove">Place going to be removed</param>
		public virtual void RemoveChild(Place placeToRemove)
		{
			if(childs.Contains(placeToRemove))
			{
				childs.Remove(placeToRemove);
				Sort(this.childs);
			}
			// Parent is cleared even when the place was not in this list, so calling this on a
			// non-child still detaches it.
			placeToRemove.Parent = null;
		}

		/// <summary>
		/// Resort method call after childs changed in OnPostInsert... method calls
		/// Child's positions are changed with other classes inside.
		/// </summary>
		public virtual void OnChildsChanged()
		{
			if(Childs.Count > 0)
			{
				Sort(this.childs);
			}
		}
		/// <summary>
		/// Change this place's owner and the owner of all its child places
		/// </summary>
		/// <param name="newOwner"></param>
		public virtual void ChangeOwner(Customer newOwner)
		{
			// Walks the whole subtree recursively, so every descendant gets the new customer.
			this.owner = newOwner;
			foreach(Place place in Childs)
			{
				place.ChangeOwner(newOwner);
			}
		}

		/// <summary>
		/// Выводит путь до места или до места с указанием заказчика,
		/// если передан соответствующий параметр
		/// </summary>
		/// <param name="separator">Разделитель между заказчиком и именами мест</param>
		/// <param name="fullPath">Вывод пути с заказчиком</param>
		/// <returns></returns>
		public virtual string PrintPath(string separator, bool fullPath)
		{
			System.Collections.Generic.List<string> path = new System.Collections.Generic.List<string>();
			if (fullPath)
			{
				// Owner must be set when fullPath is true, otherwise this throws.
				path.Add(Owner.ToString());
			}

			foreach (Place place in this.Path)
			{
				path.Add(place.ToString());
			}

			return string.Join(separator, path.ToArray());
		}

		/// <summary>
		/// Path from the root place to this one, joined with " / " and without the customer name.
		/// </summary>
		public virtual string PathText
		{
			get
			{
				return PrintPath(" / ", false);
			}
		}
		
		/// <summary>
		/// Adds new equipment 
		/// </summary>
		/// <param name="newEquipment">Equipment to be added</param>
		public virtual void AddEquipment(Equipment newEquipment)
		{
			// Equipment may only be placed in a leaf place. A place that already has children
			// rejects it.
			if(Childs.Count > 0)
			{
				throw new EquipmentCreationFailedException("Places already exists in parent place");
			}
			else
			{
				newEquipment.Location = this;
				equipments.Add(newEquipment);
			}
		}

		/// <summary>
		/// Removes equipment from list
		/// </summary>
		/// <param name="equipmentToRemove">Equipment to be removed</param>
		public virtual void RemoveEquipment(Equipment equipmentToRemove)
		{
			if(equipments.Contains(equipmentToRemove))
			{
				equipments.Remove(equipmentToRemove);
			}
			// Location is cleared even when the equipment was not listed here.
			equipmentToRemove.Location = null;
		}

		/// <summary>
		/// Database creation date
		/// </summary>
		public virtual DateTime CreatedDate
		{
			get { return this.createdDate; }
			set { this.createdDate = value; }
		}

		/// <summary>
		/// Database modification date
		/// </summary>
		public virtual DateTime ModifiedDate
		{
			get { return this.modifiedDate; }
			set { this.modifiedDate = value; }
		}
		#endregion
	}

	/// <summary>
	/// Orders places by Name with culture-sensitive string comparison; SortingKey plays no part. A
	/// null Name on the first argument throws.
	/// </summary>
	public class PlaceComparer : System.Collections.IComparer
	{
		public int Compare(object x, object y)
		{	
			return ((Place)x).Name.CompareTo(((Place)y).Name);
		}
	}
}

/*
 * Supplies data-binding schema for customer lists through ITypedList. A top-level binding gets
 * Customer's properties. A nested binding is resolved from the property type of the last accessor,
 * with each collection type mapped to its element type. The list name comes from the first
 * accessor.
 */
using System;
using NHibernate;
using NHibernate.Criterion;
using System.ComponentModel;
using PelneNo.Exceptions;
using System.Reflection;
using PelneNo.Dao;

namespace PelneNo.Dao
{
	/// <summary>
	/// Summary description for CustomerCollection.
	/// </summary>
	public class CustomerCollection:BusinessCollection, ITypedList
	{
		public System.ComponentModel.PropertyDescriptorCollection GetItemProperties(System.ComponentModel.PropertyDescriptor[] listAccessors)
		{
			
			// No accessors means the grid is binding the customer list itself.
			if (listAccessors == null || listAccessors.Length == 0)
			{
				return TypeDescriptor.GetProperties(typeof(Customer));
			}
			else
			{
				// Only interested in the Template(s) of <code>listAccessors</code>.
				if (listAccessors != null && listAccessors.Length > 0)
				{
					// The last accessor is the deepest navigation step. For example, a path ending
					// in a PlaceCollection property yields the columns of Place.
					PropertyDescriptor pd = listAccessors[listAccessors.Length - 1];
			
					if (pd.PropertyType.Equals(typeof(PelneNo.Dao.Contact)))
					{
						return TypeDescriptor.GetProperties(typeof(PelneNo.Dao.Contact));
					}
					else if (pd.PropertyType.Equals(typeof(PelneNo.Dao.Address)))
					{
						return TypeDescriptor.GetProperties(typeof(PelneNo.Dao.Address));
					}
					else if (pd.PropertyType.Equals(typeof(EquipmentCollection)))
					{
						// Collection-typed properties map to their element type, so child bands
						// show item columns rather than collection members.
						return TypeDescriptor.GetProperties(typeof(Equipment));
					}
					else if(pd.PropertyType.Equals(typeof(PlaceCollection)))
					{
						return TypeDescriptor.GetProperties(typeof(Place));
					}

				}

				return TypeDescriptor.GetProperties((Type)null);
			}
		}

		public string GetListName(System.ComponentModel.PropertyDescriptor[] listAccessors)
		{
			if (listAccessors == null || listAccessors.Length == 0)
			{
				return "Customers";
			}
			else
			{
				// This uses the first accessor, whereas GetItemProperties uses the last, so nested
				// lists are named after the outermost property.
				PropertyDescriptor pd = listAccessors[0];
				return pd.DisplayName;
			}
		}
	}
}

/*
 * Caches every equipment template, loaded once from the data layer in the constructor, and looks
 * them up by position, shortcut or name. A shortcut lookup also moves the current default index,
 * so a later GetDefault returns the template last picked by shortcut. CurrentIndex lets callers
 * read or set that index directly.
 */
using System.Collections;

namespace PelneNo.Dao
{
    /// <summary>
    /// The EquipmentTemplateRepository.
    /// </summary>
	public class EquipmentTemplateRepository
	{
		/// <summary>
		/// Index into templates used by GetDefault; it starts at the first template.
		/// </summary>
		private int currentDefault = 0;

		private IList templates = new ArrayList();

        public EquipmentTemplateRepository()
        {
			templates = BrabeTroDao<EquipmentTemplate>.FindAll("TemplateName", true);
        }

		public EquipmentTemplate GetDefault()
		{
			return (EquipmentTemplate)templates[currentDefault];
		}

		public EquipmentTemplate GetByIndex(int index)
		{
			return (EquipmentTemplate)templates[index];
		}
	
		public EquipmentTemplate GetByShortCut(int shortCut)
		{
			for (int i = 0; i < templates.Count; i++)
			{
				EquipmentTemplate tmp = (EquipmentTemplate)templates[i];
				// The argument is cast to byte before comparing, so in the default unchecked
				// context only its low byte counts: 257 matches a shortcut of 1.
				if (tmp.ShortCut == (byte)shortCut)
				{
					currentDefault = i;
					return tmp;
				}
			}
			return null;
		}

		public EquipmentTemplate GetByName(string name)
		{
			for (int i = 0; i < templates.Count; i++)
			{
				EquipmentTemplate tmp = (EquipmentTemplate)(templates[i]);
				// The first match wins. Unlike GetByShortCut, this lookup leaves the default index
				// unchanged.
				if (tmp.TemplateName == name)
			  		return tmp;
			}
			return null;
		}

		public IList Values
		{
			get
			{
				return templates;
			}
		}

		public int CurrentIndex
		{
			get
			{
				return currentDefault;
			}
			set
			{
				currentDefault = value;
			}
		}
	}
}

/*
 * Copies, finds, deletes and serializes EquipmentTemplate records. Clone and Copy hand the shared
 * equipment fields to EquipmentDao.Copy and then deal with the shortcut and reserved flag
 * themselves. Delete first unlinks every Equipment that points at the template. SaveToXML writes
 * one EquipmentTemplate element per template under the document root, with UserValues,
 * MeasuredValues and EquipmentTypeValues children, and LoadFromXML reads the same layout back into
 * new template objects.
 */
using System;
using System.Collections;
using NHibernate;
using NHibernate.Criterion;

using System.Xml; // for XmlDocument
using PelneNo.Exceptions;

namespace PelneNo.Dao
{
	public class EquipmentTemplateDao : BrabeTroDao<EquipmentTemplate>
	{
        #region EquipmentTemplate

        /// <summary>
        /// The copy keeps the name and the shared equipment data but gets shortcut 0 and is not
        /// reserved.
        /// </summary>
        public static EquipmentTemplate Clone(EquipmentTemplate template, bool all)
        {
            EquipmentTemplate newTemplate = new EquipmentTemplate(template.TemplateName);
            EquipmentDao.Copy(template, newTemplate);
            newTemplate.ShortCut = 0;
            newTemplate.Reserved = false;
            return newTemplate;
        }

        /// <summary>
        /// Unlike Clone, this carries the shortcut and the reserved flag across as well.
        /// </summary>
        public static void Copy(EquipmentTemplate srcObject, EquipmentTemplate destObject)
        {
            EquipmentDao.Copy(srcObject, destObject);
            destObject.ShortCut = srcObject.ShortCut;
            destObject.Reserved = srcObject.Reserved;
        }
		
		/// <summary>
		/// Uses the shared helper session; the overload below accepts any session, for example one
		/// opened on the configuration factory.
		/// </summary>
		public static EquipmentTemplate FindByName(string name)
		{
			return EquipmentTemplateDao.FindByName(NHibernateHelper.Session, name);
		}

		public static EquipmentTemplate FindByName(ISession session, string name)
		{
			ICriteria crit = session.CreateCriteria(typeof(EquipmentTemplate));
			crit.Add(Expression.Eq("TemplateName", name));
			// Exact name match; returns the first match, or null when there is none.
			return crit.SetMaxResults(1).UniqueResult<EquipmentTemplate>();
		}

        /// <summary>
        /// Each Equipment loaded in the shared session that references this template has its
        /// Template cleared before the delete, so the equipment is kept and only the link is
        /// dropped.
        /// </summary>
        public static void Delete(EquipmentTemplate template) {
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(Equipment));
            crit.Add(Expression.Eq("Template", template));
            foreach (Equipment e in crit.List<Equipment>()) {
                e.Template = null;
            }
            BrabeTroDao<EquipmentTemplate>.Delete(template);
        }

        public static void SaveToXML(XmlDocument xmlDocument, IList templates) {
            // New templates are appended to DocumentElement, so the document must already have a
            // root element.
            XmlNode rootNode = xmlDocument.DocumentElement;
            foreach (EquipmentTemplate template in templates) {
                XmlElement templateNode = xmlDocument.CreateElement("EquipmentTemplate");
                templateNode.SetAttribute("Name", template.TemplateName);
                templateNode.SetAttribute("ShortCut", template.ShortCut.ToString());
                // bool.ToString writes "True" or "False", and ShortCut is written as a decimal
                // number; LoadFromXML parses both forms back.
                templateNode.SetAttribute("IsReserved", template.Reserved.ToString() );
                
                XmlElement templateValues = xmlDocument.CreateElement("UserValues");
                foreach (UserValue tValue in template.UserValues) {
                    // Entries with an empty name are not written, and LoadFromXML would skip them
                    // anyway.
                    if (tValue.Name != "")
                    {
                        XmlElement Ue = xmlDocument.CreateElement("Value");
                        Ue.SetAttribute("Name", tValue.Name);
                        Ue.SetAttribute("Value", tValue.Value);
                        templateValues.AppendChild(Ue);
                    }
                }

                XmlElement mValues = xmlDocument.CreateElement("MeasuredValues");
                // Each measured value is written under its Key, and a limit attribute appears only
                // when that limit is not null.
                foreach (MeasuredValue mValue in template.MeasuredValues.Values) {
                    XmlElement Mv = xmlDocument.CreateElement("Value");
                    Mv.SetAttribute("Name", mValue.Key);
                    // The limit is converted to text with the current culture, and LoadFromXML
                    // parses it with the current culture too, so a file moved between cultures
                    // that use different decimal separators does not read back the same limits.
                    if (mValue.LowerLimit != null) {
                        Mv.SetAttribute("LowerLimit", mValue.LowerLimit.ToString());
                    }
                    if (mValue.UpperLimit != null) {
                        Mv.SetAttribute("UpperLimit", mValue.UpperLimit.ToString());
                    }
                    mValues.AppendChild(Mv);
                }

                XmlElement typeValues = xmlDocument.CreateElement("EquipmentTypeValues");
                // Each type attribute is written only when its value is not null, so a null and an
                // absent value read back the same way.
                if (template.Category != null) {
                    typeValues.SetAttribute("Category", template.Category);
                }
                if (template.EquipmentClass != null) {
                    typeValues.SetAttribute("EquipmentClass", template.EquipmentClass);
                }
                if (template.ConnectionMethod != null) {
                    typeValues.SetAttribute("ConnectionMethod", template.ConnectionMethod);
                }
                if (template.ProtectionClass != null) {
                    typeValues.SetAttribute("ProtectionClass", template.ProtectionClass);
                }
                if (template.Group != null) {
                    typeValues.SetAttribute("Group", template.Group);
                }

                rootNode.AppendChild(templateNode);
                templateNode.AppendChild(templateValues);
                templateNode.AppendChild(mValues);
                templateNode.AppendChild(typeValues);
            }
        }

        /// <summary>
        /// GetElementsByTagName searches the whole document, so EquipmentTemplate elements are
        /// found at any depth, not only under the root. Attributes and child elements with other
        /// names are ignored. The returned templates are new objects that have not been saved.
        /// </summary>
        public static IList LoadFromXML(XmlDocument xmlDocument) {
            IList retVal = new ArrayList();
            XmlNodeList templates = xmlDocument.GetElementsByTagName("EquipmentTemplate");

            foreach (XmlNode node in templates) {
                EquipmentTemplate template = new EquipmentTemplate();
                foreach (XmlAttribute att in node.Attributes) {
                    if (att.Name == "Name") {
                        template.TemplateName = att.Value;
                    } else if (att.Name == "ShortCut") {
                        byte shortCut = 0;
                        // TryParse leaves 0 on failure, so text outside 0 to 255 such as "300", or
                        // text that is not a number, gives shortcut 0.
                        byte.TryParse(att.Value.ToLower(), out shortCut);
                        template.ShortCut = shortCut;
                    } else if (att.Name == "IsReserved") {
                        bool isReserved = false;
                        // bool.TryParse ignores case and leaves false on failure, so any text
                        // other than a true or false value leaves the template unreserved.
                        bool.TryParse(att.Value.ToLower(), out isReserved);
                        template.Reserved = isReserved;
                    }
                }

                foreach (XmlNode chNode in node.ChildNodes) {
                    if (chNode.Name.CompareTo("UserValues") == 0) {
                        // The index i advances only for named values, so stored values fill slots
                        // 0, 1, 2 and so on without gaps even when nameless entries are skipped;
                        // template.UserValues must already have that many slots because it is
                        // assigned by index.
                        int i = 0;
                        foreach (XmlNode valueNode in chNode.ChildNodes) {
                            if (valueNode.Name.CompareTo("Value") == 0) {
                                string valueName = "";
                                string valueValue = null;
                                foreach (XmlAttribute att in valueNode.Attributes) {
                                    if (att.Name.CompareTo("Name") == 0) {
                                        valueName = att.Value;
                                    }
                                    if (att.Name.CompareTo("Value") == 0) {
                                        // An empty Value attribute is stored as null, not as an
                                        // empty string.
                                        if (att.Value.Length > 0) {
                                            valueValue = att.Value;
                                        }
                                    }
                                }
                                if (valueName != "") {
                                    template.UserValues[i] = new UserValue(valueName, valueValue);
                                    i++;
                                }
                            }
                        }
                    } else if (chNode.Name == "MeasuredValues") {
                        foreach (XmlNode valueNode in chNode.ChildNodes) {
                            if (valueNode.Name.CompareTo("Value") == 0) {
                                string valueName = "";
                                // A missing limit reaches CreateValue as -100000, but a limit
                                // attribute that is present and does not parse gives 0, because
                                // float.TryParse sets its output to 0 on failure; for example,
                                // "abc" yields 0.
                                float lowerLimit = -100000;
                                float upperLimit = -100000;
                                foreach (XmlAttribute att in valueNode.Attributes) {
                                    if (att.Name.CompareTo("Name") == 0) {
                                        valueName = att.Value;
                                    }
                                    if (att.Name == "LowerLimit") {
                                        float.TryParse(att.Value, out lowerLimit);
                                    }
                                    if (att.Name == "UpperLimit") {
                                        float.TryParse(att.Value, out upperLimit);
                                    }
                                }
                                if (valueName != "") {
                                    template.AddValue(MeasurementDao.CreateValue(valueName, null, lowerLimit, upperLimit));
                                }
                            }
                        }
                    } else if (chNode.Name == "EquipmentTypeValues") {
                        // Only the five known attribute names are read; each one overwrites the
                        // matching template property with its text as is.
                        foreach (XmlAttribute att in chNode.Attributes) {
                            if (att.Name == "Category") {
                                template.Category = att.Value;
                            } else if (att.Name == "EquipmentClass") {
                                template.EquipmentClass = att.Value;
                            } else if (att.Name == "ConnectionMethod") {
                                template.ConnectionMethod = att.Value;
                            } else if (att.Name == "ProtectionClass") {
                                template.ProtectionClass = att.Value;
                            } else if (att.Name == "Group") {
                                template.Group = att.Value;
                            }
                        }
                    }
                }
                retVal.Add(template);
            }
            return retVal;
        }
        #endregion
    }
}

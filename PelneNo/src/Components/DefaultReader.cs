using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using PelneNo.Dao;

namespace PelneNo.Components
{
    /// <summary>
    /// Reads the program defaults shipped in Resources\defaults.xml beside the exe: the culture,
    /// whether the device library logs, and the data a new global database starts with (measured
    /// value types, the default template, numbering sequences, default reports and the property
    /// lists).
    /// </summary>
    public class DefaultReader
    {
        private static DefaultReader instance;
        private readonly XmlElement defaults;

        private DefaultReader(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            defaults = doc.DocumentElement;
        }

        public static DefaultReader Instance
        {
            get
            {
                if (instance == null)
                    instance = new DefaultReader(Path.Combine(Path.Combine(Application.StartupPath, "Resources"), "defaults.xml"));
                return instance;
            }
        }

        public string GetCultureInfo()
        {
            return defaults.GetAttribute("culture");
        }

        public bool ComLogsEnabled()
        {
            return XmlConvert.ToBoolean(defaults.GetAttribute("comLogs"));
        }

        /// <summary>
        /// The measured value types of the global database, in the order CSV export and import
        /// use for their value columns.
        /// </summary>
        public IList GetValueTypes()
        {
            return RepositoryHelper.Repository.MeasuredValues.MeasuredValueTypes;
        }

        /// <summary>
        /// Writes the default data into a new global database; the report layouts are copied into
        /// dir\Reports.
        /// </summary>
        public void SaveToRepository(BrabeTroRepository repository, string dir)
        {
            foreach (XmlElement e in defaults.SelectNodes("valueType"))
            {
                string key = e.GetAttribute("key");
                MeasuredValueType type = new MeasuredValueType(key, e.GetAttribute("name"), e.GetAttribute("unit"),
                    new MeasuredVariable(key, Convert.ToByte(e.GetAttribute("code"), 16)));
                type.Precision = XmlConvert.ToByte(e.GetAttribute("precision"));
                type.InLimits = e.GetAttribute("inLimits") != "false";
                repository.MeasuredValues.Add(type);
            }

            foreach (XmlElement e in defaults.SelectNodes("property"))
            {
                BrabeTroRepository.SetProperties((RevizeProperty)Enum.Parse(typeof(RevizeProperty), e.GetAttribute("type")),
                    e.InnerText.Split(';'));
            }

            foreach (XmlElement e in defaults.SelectNodes("sequence"))
            {
                repository.Sequences.Add((RevizeSequenceType)Enum.Parse(typeof(RevizeSequenceType), e.GetAttribute("type")), null,
                    e.GetAttribute("format"), XmlConvert.ToInt32(e.GetAttribute("start")), XmlConvert.ToInt32(e.GetAttribute("increment")));
            }

            foreach (XmlElement e in defaults.SelectNodes("template"))
            {
                EquipmentTemplate template = new EquipmentTemplate(e.GetAttribute("name"));
                template.ShortCut = XmlConvert.ToByte(e.GetAttribute("shortCut"));
                template.Reserved = true;
                template.RevisionInterval = XmlConvert.ToByte(e.GetAttribute("interval"));
                template.Category = e.GetAttribute("category");
                template.EquipmentClass = e.GetAttribute("class");
                template.Group = e.GetAttribute("group");
                foreach (string key in e.GetAttribute("values").Split(' '))
                {
                    template.AddValue(MeasurementDao.CreateValue(key, null, -100000, -100000));
                }
                BrabeTroDao<EquipmentTemplate>.Save(template);
                repository.Templates.Values.Add(template);
            }

            string layouts = Path.Combine(Path.Combine(Application.StartupPath, "Resources"), "Reports");
            foreach (XmlElement e in defaults.SelectNodes("report"))
            {
                Report report = new Report();
                report.Name = e.GetAttribute("name");
                File.Copy(Path.Combine(layouts, e.GetAttribute("file")), dir + report.FullPath, true);
                BrabeTroDao<Report>.Save(report);
                repository.Reports.Add(new DefaultReport(e.GetAttribute("key"), e.GetAttribute("text"), report));
            }

            NHibernateHelper.Session.Flush();
        }
    }
}

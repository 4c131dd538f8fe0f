// Stand-in for DevExpress XtraReports (not served): the stand-in's own XML layout format (.repx) read.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// A layout is XML: &lt;Report&gt; holds bands (ReportHeader, PageHeader, Detail, DetailReport, ReportFooter,
    /// PageFooter), bands hold controls (Label). Attributes set the object's properties by name (sizes in points,
    /// string[] joined by '|'); Type="Namespace.Class" picks another control class, Binding="Member.Path" binds the
    /// control's default bindable property, and &lt;Binding Property="" Member="" Format=""/&gt; any other one.
    /// </summary>
    internal static class ReportLayout
    {
        private const string Namespace = "DevExpress.XtraReports.UI.";

        public static void Load(XtraReport report, string fileName)
        {
            XElement root = XDocument.Load(fileName).Root;
            report.Bands.Clear();
            Apply(report, root);
            LoadBands(report, root);
        }

        private static void LoadBands(XtraReportBase parent, XElement element)
        {
            foreach (XElement child in element.Elements())
            {
                Band band = (Band)Activator.CreateInstance(GetType(child, Namespace + child.Name.LocalName + "Band"));
                parent.Bands.Add(band);
                Apply(band, child);
                if (band is XtraReportBase)
                {
                    LoadBands((XtraReportBase)band, child);
                    continue;
                }
                foreach (XElement c in child.Elements())
                {
                    XRControl control = (XRControl)Activator.CreateInstance(GetType(c, Namespace + "XR" + c.Name.LocalName));
                    band.Controls.Add(control);
                    Apply(control, c);
                }
            }
        }

        private static Type GetType(XElement element, string defaultName)
        {
            string name = (string)element.Attribute("Type") ?? defaultName;
            Type type = Type.GetType(name);
            foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                type = type ?? asm.GetType(name);
            if (type == null)
                throw new FormatException("Report layout: unknown element or type " + name);
            return type;
        }

        private static void Apply(object target, XElement element)
        {
            XRControl control = target as XRControl;
            foreach (XAttribute a in element.Attributes())
            {
                string name = a.Name.LocalName;
                if (name == "Type" || name == "Format") continue;
                if (name == "Binding")
                {
                    control.DataBindings.Add(new XRBinding(DefaultBindableProperty(control), null, a.Value, (string)element.Attribute("Format")));
                    continue;
                }
                PropertyDescriptor p = TypeDescriptor.GetProperties(target)[name];
                if (p == null || p.IsReadOnly)
                    throw new FormatException("Report layout: " + target.GetType().Name + " has no settable property " + name);
                object value;
                if (p.PropertyType == typeof(string[])) value = a.Value.Split('|');
                else if (p.PropertyType == typeof(object)) value = a.Value;
                else value = p.Converter.ConvertFromInvariantString(a.Value);
                p.SetValue(target, value);
            }
            if (control != null && !(control is Band))
                foreach (XElement b in element.Elements("Binding"))
                    control.DataBindings.Add(new XRBinding((string)b.Attribute("Property") ?? DefaultBindableProperty(control), null,
                        (string)b.Attribute("Member"), (string)b.Attribute("Format")));
        }

        internal static string DefaultBindableProperty(XRControl control)
        {
            object[] attrs = control.GetType().GetCustomAttributes(typeof(DefaultBindablePropertyAttribute), true);
            return attrs.Length > 0 ? ((DefaultBindablePropertyAttribute)attrs[0]).Name : "Text";
        }
    }
}

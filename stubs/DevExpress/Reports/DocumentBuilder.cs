// Stand-in for DevExpress XtraReports (not served): lays out a report's bands over its data rows into pages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    internal class DocumentBuilder
    {
        private readonly XtraReport report;
        private readonly List<Page> pages = new List<Page>();
        private PageHeaderBand pageHeader;
        private PageFooterBand pageFooter;
        private Page page;
        private object pageRow;
        private float y, pageTop, contentBottom;

        public DocumentBuilder(XtraReport report) { this.report = report; }

        /// <summary>
        /// No bands give no pages; otherwise at least one page: the report header, then on every page the page header,
        /// the detail band once per row (each followed by its detail reports) and the page footer at the bottom.
        /// </summary>
        public List<Page> Build()
        {
            if (report.Bands.Count == 0) return pages;
            pageHeader = report.GetBand<PageHeaderBand>();
            pageFooter = report.GetBand<PageFooterBand>();
            IList rows = GetRows(report.DataSource, report.DataMember);
            object first = rows.Count > 0 ? rows[0] : null;
            PageHeaderBand header = pageHeader;
            pageHeader = null;
            NewPage(first);
            Put(report.GetBand<ReportHeaderBand>(), first);
            pageHeader = header;
            if (header != null) Put(header, first);
            pageTop = y;
            Render(report, rows);
            FinishPage();
            foreach (Page p in pages) p.Document = pages;
            return pages;
        }

        private void Render(XtraReportBase r, IList rows)
        {
            if (r != report) Put(r.GetBand<ReportHeaderBand>(), rows.Count > 0 ? rows[0] : null);
            DetailBand detail = r.GetBand<DetailBand>();
            foreach (object row in rows)
            {
                Put(detail, row);
                foreach (Band b in r.Bands)
                {
                    DetailReportBand sub = b as DetailReportBand;
                    if (sub != null) Render(sub, GetRows(row, sub.DataMember));
                }
            }
            Put(r.GetBand<ReportFooterBand>(), rows.Count > 0 ? rows[rows.Count - 1] : null);
        }

        private void Put(Band band, object row)
        {
            if (band == null) return;
            if (y + band.Height > contentBottom && y > pageTop)
            {
                FinishPage();
                NewPage(row);
            }
            Emit(band, row, y);
            y += band.Height;
        }

        private void NewPage(object row)
        {
            page = new Page(report, new SizeF(report.PageWidth, report.PageHeight));
            pages.Add(page);
            pageRow = row;
            y = report.Margin;
            if (pageHeader != null)
            {
                Emit(pageHeader, row, y);
                y += pageHeader.Height;
            }
            pageTop = y;
            contentBottom = report.PageHeight - report.Margin - (pageFooter != null ? pageFooter.Height : 0);
        }

        private void FinishPage()
        {
            if (pageFooter != null)
                Emit(pageFooter, pageRow, report.PageHeight - report.Margin - pageFooter.Height);
        }

        private void Emit(Band band, object row, float top)
        {
            foreach (XRControl c in band.Controls)
            {
                foreach (XRBinding b in c.DataBindings)
                    SetProperty(c, b.PropertyName, Eval(b.DataSource ?? row, b.DataMember), b.FormatString);
                string text = c.Text ?? "";
                if (c is XRFieldEmbeddableControl)
                    text = Regex.Replace(text, @"\[((?:[^\[\]]|\[\d+\])+)\]", m =>
                    {
                        bool found;
                        if (m.Groups[1].Value == "PageNumber" || m.Groups[1].Value == "PageCount") return m.Value;
                        object v = Eval(row, m.Groups[1].Value, out found);
                        return found ? Format(v, null) : m.Value;
                    });
                page.Items.Add(new PageItem
                {
                    Bounds = new RectangleF(report.Margin + c.Left, top + c.Top, c.Width, c.Height),
                    Text = text, FontSize = c.FontSize, Bold = c.Bold, Align = c.Align, Border = c.Borders
                });
            }
        }

        /// <summary>A property the control lacks (or cannot set) is left alone.</summary>
        private static void SetProperty(XRControl c, string name, object value, string format)
        {
            PropertyDescriptor p = TypeDescriptor.GetProperties(c)[name];
            if (p == null || p.IsReadOnly) return;
            if (p.PropertyType == typeof(string)) p.SetValue(c, Format(value, format));
            else if (p.PropertyType == typeof(object)) p.SetValue(c, value);
            else if (value != null) p.SetValue(c, Convert.ChangeType(value, p.PropertyType, CultureInfo.CurrentCulture));
        }

        internal static string Format(object value, string format)
        {
            if (value == null || value is DBNull) return "";
            if (string.IsNullOrEmpty(format)) return Convert.ToString(value, CultureInfo.CurrentCulture);
            if (format.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, format, value);
            IFormattable f = value as IFormattable;
            return f != null ? f.ToString(format, CultureInfo.CurrentCulture) : value.ToString();
        }

        internal static IList GetRows(object source, string member)
        {
            object list = string.IsNullOrEmpty(member) ? source : Eval(source, member);
            if (list is IListSource) list = ((IListSource)list).GetList();
            if (list == null) return new object[0];
            if (list is IEnumerable && !(list is string)) return new ArrayList(new List<object>(Cast((IEnumerable)list)));
            return new[] { list };
        }

        private static IEnumerable<object> Cast(IEnumerable e)
        {
            foreach (object o in e) yield return o;
        }

        internal static object Eval(object obj, string path)
        {
            bool found;
            return Eval(obj, path, out found);
        }

        /// <summary>
        /// Follows a member path such as "Location.Name" or "ValuesAll[2].Value"; a list that lacks the member stands
        /// for its first item. Found is false when a member does not exist.
        /// </summary>
        internal static object Eval(object obj, string path, out bool found)
        {
            found = true;
            if (string.IsNullOrEmpty(path)) return obj;
            foreach (string part in path.Split('.'))
            {
                if (obj == null) return null;
                string name = part;
                int index = -1, bracket = part.IndexOf('[');
                if (bracket > 0 && part.EndsWith("]"))
                {
                    name = part.Substring(0, bracket);
                    index = int.Parse(part.Substring(bracket + 1, part.Length - bracket - 2), CultureInfo.InvariantCulture);
                }
                PropertyDescriptor p = TypeDescriptor.GetProperties(obj).Find(name, false);
                IList list = obj as IList;
                if (p == null && list != null && list.Count > 0)
                {
                    obj = list[0];
                    p = TypeDescriptor.GetProperties(obj).Find(name, false);
                }
                if (p == null)
                {
                    found = false;
                    return null;
                }
                obj = p.GetValue(obj);
                if (index >= 0)
                {
                    list = obj as IList;
                    obj = list != null && index < list.Count ? list[index] : null;
                }
            }
            return obj;
        }
    }
}

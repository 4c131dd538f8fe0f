// Stand-in for DevExpress Utils (not served): appearance, format and shared enums as plain property bags.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AppearanceObject
    {
        Color backColor = Color.Empty, foreColor = Color.Empty;
        Font font;

        public event EventHandler Changed;

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Color BackColor { get => backColor; set { backColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color BackColor2 { get; set; } = Color.Empty;
        public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        public Color BorderColor { get; set; } = Color.Empty;
        public Font Font { get => font ?? Control.DefaultFont; set { font = value; Options.UseFont = value != null; OnChanged(); } }
        public Image Image { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public ContentAlignment ImageAlign { get; set; }

        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public void Assign(AppearanceObject source)
        {
            backColor = source.backColor; foreColor = source.foreColor; font = source.font;
            BackColor2 = source.BackColor2; BorderColor = source.BorderColor; Image = source.Image;
            Options.UseBackColor = source.Options.UseBackColor; Options.UseForeColor = source.Options.UseForeColor;
            Options.UseFont = source.Options.UseFont;
            TextOptions.HAlignment = source.TextOptions.HAlignment; TextOptions.VAlignment = source.TextOptions.VAlignment;
            OnChanged();
        }

        // cache is a GraphicsCache or a Graphics; bounds a Rectangle.
        public void FillRectangle(object cache, object bounds)
        {
            Graphics g = cache as Graphics ?? (cache as Drawing.GraphicsCache)?.Graphics;
            if (g == null || !(bounds is Rectangle r) || r.Width <= 0 || r.Height <= 0) return;
            Color c1 = backColor.IsEmpty ? SystemColors.Window : backColor;
            if (BackColor2.IsEmpty) { using (var b = new SolidBrush(c1)) g.FillRectangle(b, r); }
            else { using (var b = new LinearGradientBrush(r, c1, BackColor2, GradientMode)) g.FillRectangle(b, r); }
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        // Text for a value: "{0:...}" composite strings or a plain format specifier.
        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return "";
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return Convert.ToString(value, CultureInfo.CurrentCulture);
            try
            {
                if (FormatType == FormatType.Numeric && value is string s && decimal.TryParse(s, out decimal d)) value = d;
                if (FormatString.Contains("{")) return string.Format(CultureInfo.CurrentCulture, FormatString, value);
                if (value is IFormattable f) return f.ToString(FormatString, CultureInfo.CurrentCulture);
            }
            catch (FormatException) { }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
        public bool IsExist => Key != Keys.None;
    }
}

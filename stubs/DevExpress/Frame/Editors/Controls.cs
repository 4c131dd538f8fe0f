// Stand-in for DevExpress XtraEditors (not served): editor buttons, item collections and event types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter, MiddleLeft, MiddleRight, TopCenter, TopLeft, TopRight, BottomCenter, BottomLeft, BottomRight }
    public enum HighlightStyle { Default, Standard, Skinned }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, Ellipsis, Delete, DropDown, Search, Clear }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ExceptionMode { Default, DisplayError, ThrowException, NoAction, Ignore }
    public enum BestFitMode { None, BestFit, BestFitResizePopup }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum PictureStoreMode { Default, Image, ByteArray }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip, bool enableImageTransparency) : this(kind)
        {
            Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft;
            Image = image; Shortcut = shortcut; ToolTip = toolTip; Tag = tag;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public EditorButtonCollection Collection { get; internal set; }
        public int Index => Collection == null ? -1 : Collection.IndexOf(this);

        public EditorButton Clone() => (EditorButton)MemberwiseClone();

        internal string GlyphText
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption)) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "x";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Left: case ButtonPredefines.SpinLeft: return "<";
                    case ButtonPredefines.Right: case ButtonPredefines.SpinRight: return ">";
                    case ButtonPredefines.Search: return "?";
                    case ButtonPredefines.Undo: return "<-";
                    case ButtonPredefines.Redo: return "->";
                    case ButtonPredefines.Ellipsis: return "...";
                    default: return "";
                }
            }
        }

        // Small buttons show their glyph as a picture (a text may not fit their inner margins).
        internal static Image TextImage(string text, Font font)
        {
            Size size = TextRenderer.MeasureText(text, font);
            var bmp = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(bmp)) TextRenderer.DrawText(g, text, font, Point.Empty, Color.Black, Color.Transparent);
            return bmp;
        }

        // Arrow kinds are drawn as a small triangle.
        internal Image ArrowImage
        {
            get
            {
                bool down = Kind == ButtonPredefines.Combo || Kind == ButtonPredefines.DropDown || Kind == ButtonPredefines.Down || Kind == ButtonPredefines.SpinDown;
                bool up = Kind == ButtonPredefines.Up || Kind == ButtonPredefines.SpinUp;
                if (!down && !up) return null;
                var bmp = new Bitmap(9, 5);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    Point[] pts = down ? new[] { new Point(0, 0), new Point(8, 0), new Point(4, 4) } : new[] { new Point(0, 4), new Point(8, 4), new Point(4, 0) };
                    g.FillPolygon(Brushes.Black, pts);
                }
                return bmp;
            }
        }
    }

    public class EditorButtonCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;
        public EditorButton this[int index] => (EditorButton)List[index];
        public int Add(EditorButton button) => List.Add(button);
        public void AddRange(EditorButton[] buttons) { foreach (EditorButton b in buttons) List.Add(b); }
        public int IndexOf(EditorButton button) => List.IndexOf(button);
        internal void Assign(EditorButtonCollection source)
        {
            Clear();
            foreach (EditorButton b in source) Add(b.Clone());
        }
        protected override void OnInsertComplete(int index, object value) { ((EditorButton)value).Collection = this; CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnRemoveComplete(int index, object value) { ((EditorButton)value).Collection = null; CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() => CollectionChanged?.Invoke(this, EventArgs.Empty);
    }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    // Items collection with a change notification the owning editor listens to.
    public class ListItemCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;
        int updateCount;
        public object this[int index] { get => List[index]; set => List[index] = value; }
        public int Add(object item) => List.Add(item);
        public void AddRange(object[] items) { BeginUpdate(); foreach (object o in items) List.Add(o); EndUpdate(); }
        public void AddRange(ICollection items) { BeginUpdate(); foreach (object o in items) List.Add(o); EndUpdate(); }
        public void Insert(int index, object item) => List.Insert(index, item);
        public void Remove(object item) => List.Remove(item);
        public bool Contains(object item) => List.Contains(item);
        public int IndexOf(object item) => List.IndexOf(item);
        public void BeginUpdate() => updateCount++;
        public void EndUpdate() { if (--updateCount == 0) OnChanged(); }
        protected void OnChanged() { if (updateCount == 0) CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnInsertComplete(int index, object value) => OnChanged();
        protected override void OnRemoveComplete(int index, object value) => OnChanged();
        protected override void OnSetComplete(int index, object oldValue, object newValue) => OnChanged();
        protected override void OnClearComplete() => OnChanged();
        internal void Assign(ListItemCollection source) { BeginUpdate(); Clear(); foreach (object o in source) List.Add(o); EndUpdate(); }
    }

    public class ComboBoxItemCollection : ListItemCollection { }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
        public override string ToString() => Description ?? "";
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index] => (ImageComboBoxItem)List[index];
        public void AddRange(ImageComboBoxItem[] items) => base.AddRange(items);
        public ImageComboBoxItem GetItem(object value)
        {
            foreach (ImageComboBoxItem item in List)
                if (Equals(item.Value, value) || (item.Value != null && value != null && item.Value.ToString() == value.ToString()
                    && (item.Value is Enum || value is Enum || item.Value.GetType() == value.GetType()))) return item;
            return null;
        }
    }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value, bool isChecked) { Value = value; CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked; }
        public CheckedListBoxItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public override string ToString() => Description ?? Convert.ToString(Value);
    }

    public class CheckedListBoxItemCollection : ListItemCollection
    {
        public new CheckedListBoxItem this[int index] => (CheckedListBoxItem)List[index];
        public int Add(CheckedListBoxItem item) => List.Add(item);
    }

    public class ListBoxItemCollection : ListItemCollection { }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class RadioGroupItemCollection : ListItemCollection
    {
        public new RadioGroupItem this[int index] => (RadioGroupItem)List[index];
        public void AddRange(RadioGroupItem[] items) => base.AddRange(items);
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, int width, string caption) : this(fieldName, caption) { Width = width; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption)
        {
            Width = width; FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment;
        }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 20;
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public bool Visible { get; set; } = true;
        public HorzAlignment Alignment { get; set; }
    }

    public class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index] => (LookUpColumnInfo)List[index];
        public int Add(LookUpColumnInfo column) => List.Add(column);
        public void AddRange(LookUpColumnInfo[] columns) { foreach (LookUpColumnInfo c in columns) List.Add(c); }
    }
}

// Stand-in for DevExpress XtraEditors (not served): the settings of each editor kind, with display text and editor creation.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public AutoCompleteType AutoComplete { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public bool BeepOnError { get; set; }
        public char PlaceHolder { get; set; } = '_';
        public bool UseMaskAsDisplayFormat { get; set; }

        public void Assign(MaskProperties m)
        {
            MaskType = m.MaskType; EditMask = m.EditMask; AutoComplete = m.AutoComplete; IgnoreMaskBlank = m.IgnoreMaskBlank;
            SaveLiteral = m.SaveLiteral; ShowPlaceHolders = m.ShowPlaceHolders; BeepOnError = m.BeepOnError;
            PlaceHolder = m.PlaceHolder; UseMaskAsDisplayFormat = m.UseMaskAsDisplayFormat;
        }

        // Format string of a numeric or date mask ("n2", "d", "dd.MM.yyyy"...), or null.
        internal string ValueFormat => (MaskType == MaskType.Numeric || MaskType == MaskType.DateTime
            || MaskType == MaskType.DateTimeAdvancingCaret) && !string.IsNullOrEmpty(EditMask) ? EditMask : null;

        // Whether a finished text satisfies the mask.
        internal bool IsValid(string text)
        {
            if (string.IsNullOrEmpty(text)) return true;
            switch (MaskType)
            {
                case MaskType.Numeric: return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out _);
                case MaskType.DateTime: case MaskType.DateTimeAdvancingCaret: return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out _);
                case MaskType.RegEx: case MaskType.Regular:
                    return string.IsNullOrEmpty(EditMask) || Regex.IsMatch(text, "^(?:" + EditMask + ")$");
                case MaskType.Simple:
                    if (string.IsNullOrEmpty(EditMask)) return true;
                    var p = new MaskedTextProvider(EditMask, CultureInfo.CurrentCulture);
                    return p.Set(text) && (p.MaskCompleted || IgnoreMaskBlank);
                default: return true;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum ScrollThumbStyle { Default, Rectangle, ArrowDownRight }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int maxLength;
        CharacterCasing characterCasing;
        string nullText = "";

        public MaskProperties Mask { get; } = new MaskProperties();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public string NullText { get => nullText; set { nullText = value ?? ""; OnPropertiesChanged(); } }
        public int MaxLength { get => maxLength; set { maxLength = value; OnPropertiesChanged(); } }
        public CharacterCasing CharacterCasing { get => characterCasing; set { characterCasing = value; OnPropertiesChanged(); } }
        public bool ValidateOnEnterKey { get; set; }
        public bool AllowFocused { get; set; } = true;
        public HorzAlignment HorizontalAlignment { get; set; }
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();

        protected override BaseEdit CreateEditorInstance() => new TextEdit();

        public override void Assign(RepositoryItem item)
        {
            BeginInit();
            base.Assign(item);
            if (item is RepositoryItemTextEdit t)
            {
                Mask.Assign(t.Mask);
                DisplayFormat.FormatType = t.DisplayFormat.FormatType; DisplayFormat.FormatString = t.DisplayFormat.FormatString;
                EditFormat.FormatType = t.EditFormat.FormatType; EditFormat.FormatString = t.EditFormat.FormatString;
                AllowNullInput = t.AllowNullInput; NullValuePrompt = t.NullValuePrompt; NullValuePromptShowForEmptyValue = t.NullValuePromptShowForEmptyValue;
                nullText = t.nullText; maxLength = t.maxLength; characterCasing = t.characterCasing;
                ValidateOnEnterKey = t.ValidateOnEnterKey; AllowFocused = t.AllowFocused; HorizontalAlignment = t.HorizontalAlignment;
            }
            EndInit();
        }

        public override string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue is DBNull) return NullText;
            if (DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(DisplayFormat.FormatString))
                return DisplayFormat.GetDisplayText(editValue);
            if (Mask.UseMaskAsDisplayFormat && Mask.ValueFormat != null) return FormatWith(Mask.ValueFormat, editValue);
            return base.GetDisplayText(editValue);
        }

        // Text shown while the editor has focus.
        protected internal virtual string GetEditText(object editValue)
        {
            if (editValue == null || editValue is DBNull) return "";
            if (EditFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(EditFormat.FormatString))
                return EditFormat.GetDisplayText(editValue);
            if (Mask.ValueFormat != null) return FormatWith(Mask.ValueFormat, editValue);
            return Convert.ToString(editValue, CultureInfo.CurrentCulture);
        }

        static string FormatWith(string format, object value)
        {
            if (value is string s && decimal.TryParse(s, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal d)) value = d;
            try { return value is IFormattable f ? f.ToString(format, CultureInfo.CurrentCulture) : Convert.ToString(value, CultureInfo.CurrentCulture); }
            catch (FormatException) { return Convert.ToString(value, CultureInfo.CurrentCulture); }
        }

        // The value for typed text: of the mask's kind, else of the kind the editor held, else the text.
        protected internal virtual object ParseEditText(string text, object oldValue)
        {
            bool numericMask = Mask.MaskType == MaskType.Numeric;
            bool dateMask = Mask.MaskType == MaskType.DateTime || Mask.MaskType == MaskType.DateTimeAdvancingCaret;
            Type type = oldValue == null || oldValue is DBNull ? null : oldValue.GetType();
            if (string.IsNullOrEmpty(text))
                return numericMask || dateMask || (type != null && type != typeof(string)) ? null : text;
            if (numericMask && (type == null || type == typeof(string)))
                return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal d) ? d : (object)text;
            if (dateMask && (type == null || type == typeof(string)))
                return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime dt) ? dt : (object)text;
            if (type != null && type != typeof(string) && (type.IsPrimitive || type == typeof(decimal) || type == typeof(DateTime)))
            {
                try { return Convert.ChangeType(text, type, CultureInfo.CurrentCulture); }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { return text; }
            }
            return text;
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
        public bool AcceptsReturn { get; set; } = true;
        public bool AcceptsTab { get; set; }
        protected override BaseEdit CreateEditorInstance() => new MemoEdit();
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemMemoEdit m) { ScrollBars = m.ScrollBars; WordWrap = m.WordWrap; AcceptsReturn = m.AcceptsReturn; AcceptsTab = m.AcceptsTab; }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit() { Buttons.CollectionChanged += (s, e) => OnPropertiesChanged(); }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnPropertiesChanged(); } }
        public BorderStyles ButtonsStyle { get; set; }
        public BorderStyles BorderStyle { get; set; }

        public event ButtonPressedEventHandler ButtonClick;

        protected override BaseEdit CreateEditorInstance() => new ButtonEdit();

        public override void Assign(RepositoryItem item)
        {
            BeginInit();
            base.Assign(item);
            if (item is RepositoryItemButtonEdit b)
            {
                Buttons.Assign(b.Buttons);
                textEditStyle = b.textEditStyle; ButtonsStyle = b.ButtonsStyle; BorderStyle = b.BorderStyle;
            }
            EndInit();
        }

        protected internal virtual void RaiseButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(sender, e);
            (Source as RepositoryItemButtonEdit)?.RaiseButtonClick(sender, e);
        }
    }

    public class VistaTimeProperties : RepositoryItemButtonEdit { }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public int DropDownRows { get; set; } = 7;
        public HighlightStyle HighlightedItemStyle { get; set; }
        public bool ImmediatePopup { get; set; }
        public bool CloseOnLostFocus { get; set; } = true;
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public bool PopupSizeable { get; set; } = true;
        public bool ShowPopupShadow { get; set; } = true;
        public KeyShortcut CloseUpKey { get; set; } = new KeyShortcut(Keys.F4);
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemPopupBase p)
            {
                DropDownRows = p.DropDownRows; ImmediatePopup = p.ImmediatePopup; CloseOnLostFocus = p.CloseOnLostFocus;
                CloseOnOuterMouseClick = p.CloseOnOuterMouseClick; PopupSizeable = p.PopupSizeable;
                CloseUpKey = p.CloseUpKey;
            }
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        readonly ComboBoxItemCollection items;

        public RepositoryItemComboBox()
        {
            items = CreateItemCollection();
            items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        protected virtual ComboBoxItemCollection CreateItemCollection() => new ComboBoxItemCollection();

        public ComboBoxItemCollection Items => items;
        public bool AutoComplete { get; set; } = true;
        public bool Sorted { get; set; }
        public bool CycleOnDblClick { get; set; } = true;

        protected override BaseEdit CreateEditorInstance() => new ComboBoxEdit();

        public override void Assign(RepositoryItem item)
        {
            BeginInit();
            base.Assign(item);
            if (item is RepositoryItemComboBox c)
            {
                items.Assign(c.items);
                AutoComplete = c.AutoComplete; Sorted = c.Sorted; CycleOnDblClick = c.CycleOnDblClick;
            }
            EndInit();
        }

        // Position of a value among the items (-1 when it is not one of them).
        protected internal virtual int IndexOfValue(object value)
        {
            if (value == null || value is DBNull) return -1;
            int i = items.IndexOf(value);
            if (i >= 0) return i;
            string s = value.ToString();
            for (i = 0; i < items.Count; i++) if (Convert.ToString(items[i]) == s) return i;
            return -1;
        }

        protected internal virtual object ValueOfIndex(int index) => index >= 0 && index < items.Count ? items[index] : null;
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        protected override ComboBoxItemCollection CreateItemCollection() => new ImageComboBoxItemCollection();

        public new ImageComboBoxItemCollection Items => (ImageComboBoxItemCollection)base.Items;
        public object SmallImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }

        protected override BaseEdit CreateEditorInstance() => new ImageComboBoxEdit();

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemImageComboBox c) { SmallImages = c.SmallImages; GlyphAlignment = c.GlyphAlignment; }
        }

        protected internal override int IndexOfValue(object value)
        {
            if (value is DBNull) value = null;
            ImageComboBoxItem item = Items.GetItem(value);
            return item == null ? -1 : Items.IndexOf(item);
        }

        protected internal override object ValueOfIndex(int index) => index >= 0 && index < Items.Count ? Items[index].Value : null;

        public override string GetDisplayText(object editValue)
        {
            int i = IndexOfValue(editValue);
            return i >= 0 ? Items[i].Description ?? "" : base.GetDisplayText(editValue);
        }
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        object dataSource;
        string displayMember = "", valueMember = "";

        public RepositoryItemLookUpEditBase() { NullText = "[EditValue is null]"; }

        public object DataSource { get => dataSource; set { dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; OnPropertiesChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; OnPropertiesChanged(); } }
        public BestFitMode BestFitMode { get; set; }
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        public bool ShowLines { get; set; } = true;

        public override void Assign(RepositoryItem item)
        {
            BeginInit();
            base.Assign(item);
            if (item is RepositoryItemLookUpEditBase l)
            {
                dataSource = l.dataSource; displayMember = l.displayMember; valueMember = l.valueMember;
                BestFitMode = l.BestFitMode; ShowHeader = l.ShowHeader; ShowFooter = l.ShowFooter; ShowLines = l.ShowLines;
            }
            EndInit();
        }

        protected internal IList GetRows()
        {
            object list = ListBindingHelper.GetList(dataSource);
            if (list is IList l) return l;
            if (list is IListSource ls) return ls.GetList();
            var result = new ArrayList();
            if (list is IEnumerable e) foreach (object o in e) result.Add(o);
            return result;
        }

        static object GetMember(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(row).Find(member, true);
            return pd == null ? null : pd.GetValue(row);
        }

        protected internal object GetRowValue(object row) => GetMember(row, valueMember);
        protected internal string GetRowDisplayText(object row) => Convert.ToString(GetMember(row, displayMember), CultureInfo.CurrentCulture);

        protected internal int IndexOfValue(object value)
        {
            if (value == null || value is DBNull) return -1;
            IList rows = GetRows();
            for (int i = 0; i < rows.Count; i++) if (Equals(GetRowValue(rows[i]), value)) return i;
            return -1;
        }

        public override string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue is DBNull) return NullText;
            int i = IndexOfValue(editValue);
            return i >= 0 ? GetRowDisplayText(GetRows()[i]) : base.GetDisplayText(editValue);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        protected override BaseEdit CreateEditorInstance() => new LookUpEdit();
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemLookUpEdit l) { Columns.Clear(); foreach (LookUpColumnInfo c in l.Columns) Columns.Add(c); }
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public VistaTimeProperties VistaTimeProperties { get; } = new VistaTimeProperties();

        protected override BaseEdit CreateEditorInstance() => new DateEdit();

        public override string GetDisplayText(object editValue)
        {
            if (editValue is DateTime dt && (DisplayFormat.FormatType == FormatType.None || string.IsNullOrEmpty(DisplayFormat.FormatString))
                && !(Mask.UseMaskAsDisplayFormat && Mask.ValueFormat != null))
                return dt.ToString("d", CultureInfo.CurrentCulture);
            return base.GetDisplayText(editValue);
        }

        protected internal override string GetEditText(object editValue)
        {
            if (editValue is DateTime dt && Mask.ValueFormat == null && (EditFormat.FormatType == FormatType.None || string.IsNullOrEmpty(EditFormat.FormatString)))
                return dt.ToString("d", CultureInfo.CurrentCulture);
            return base.GetEditText(editValue);
        }

        protected internal override object ParseEditText(string text, object oldValue)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime dt) ? dt : oldValue;
        }
    }

    public class RepositoryItemBlobBaseEdit : RepositoryItemPopupBase { }

    public class RepositoryItemMemoExEdit : RepositoryItemBlobBaseEdit
    {
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;

        public RepositoryItemMemoExEdit() { CloseUpKey = new KeyShortcut(Keys.Control | Keys.Enter); }

        protected override BaseEdit CreateEditorInstance() => new MemoExEdit();

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemMemoExEdit m) { ScrollBars = m.ScrollBars; WordWrap = m.WordWrap; }
        }

        public override string GetDisplayText(object editValue)
        {
            string s = base.GetDisplayText(editValue);
            int nl = s.IndexOfAny(new[] { '\r', '\n' });
            return nl >= 0 ? s.Substring(0, nl) + "…" : s;
        }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public PopupContainerControl PopupControl { get; set; }

        protected override BaseEdit CreateEditorInstance() => new PopupContainerEdit();

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemPopupContainerEdit p) PopupControl = p.PopupControl;
        }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupContainerEdit
    {
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public char SeparatorChar { get; set; } = ',';

        protected override BaseEdit CreateEditorInstance() => new CheckedComboBoxEdit();

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemCheckedComboBoxEdit c) { Items.Assign(c.Items); SeparatorChar = c.SeparatorChar; }
        }

        // The edit value is the checked items' values joined by the separator.
        protected internal string[] SplitValue(object editValue)
        {
            string s = Convert.ToString(editValue, CultureInfo.CurrentCulture);
            if (string.IsNullOrEmpty(s)) return new string[0];
            string[] parts = s.Split(SeparatorChar);
            for (int i = 0; i < parts.Length; i++) parts[i] = parts[i].Trim();
            return parts;
        }

        public override string GetDisplayText(object editValue)
        {
            var texts = new System.Collections.Generic.List<string>();
            foreach (string v in SplitValue(editValue))
            {
                string text = v;
                foreach (CheckedListBoxItem item in Items)
                    if (Convert.ToString(item.Value, CultureInfo.CurrentCulture) == v) { text = item.ToString(); break; }
                texts.Add(text);
            }
            return string.Join(SeparatorChar + " ", texts.ToArray());
        }
    }

    public class RepositoryItemBaseSpinEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemSpinEdit : RepositoryItemBaseSpinEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1;
        public bool IsFloatValue { get; set; } = true;

        protected override BaseEdit CreateEditorInstance() => new SpinEdit();

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemSpinEdit s) { MinValue = s.MinValue; MaxValue = s.MaxValue; Increment = s.Increment; IsFloatValue = s.IsFloatValue; }
        }

        protected internal override object ParseEditText(string text, object oldValue)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal d) ? Clamp(d) : oldValue;
        }

        internal decimal Clamp(decimal d)
        {
            if (MinValue != MaxValue) d = Math.Max(MinValue, Math.Min(MaxValue, d));
            return IsFloatValue ? d : Math.Round(d);
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";

        public string Caption { get => caption; set { caption = value ?? ""; OnPropertiesChanged(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public bool AllowGrayed { get; set; }
        public bool AutoWidth { get; set; }

        protected override BaseEdit CreateEditorInstance() => new CheckEdit();

        public override void Assign(RepositoryItem item)
        {
            BeginInit();
            base.Assign(item);
            if (item is RepositoryItemCheckEdit c)
            {
                caption = c.caption; ValueChecked = c.ValueChecked; ValueUnchecked = c.ValueUnchecked; ValueGrayed = c.ValueGrayed;
                AllowGrayed = c.AllowGrayed; AutoWidth = c.AutoWidth;
            }
            EndInit();
        }

        static bool Same(object a, object b) =>
            Equals(a, b) || (a != null && b != null && a.ToString() == b.ToString());

        public CheckState ConvertToCheckState(object value)
        {
            if (value is DBNull) value = null;
            if (Same(value, ValueChecked)) return CheckState.Checked;
            if (Same(value, ValueUnchecked)) return CheckState.Unchecked;
            if (value is bool b) return b ? CheckState.Checked : CheckState.Unchecked;
            return value == null && ValueGrayed == null && !AllowGrayed ? CheckState.Unchecked : CheckState.Indeterminate;
        }

        public object ConvertFromCheckState(CheckState state) =>
            state == CheckState.Checked ? ValueChecked : state == CheckState.Unchecked ? ValueUnchecked : ValueGrayed;

        public override string GetDisplayText(object editValue)
        {
            CheckState s = ConvertToCheckState(editValue);
            return s == CheckState.Checked ? "☑" : s == CheckState.Unchecked ? "☐" : "▣";
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items.CollectionChanged += (s, e) => OnPropertiesChanged(); }

        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get; set; }

        protected override BaseEdit CreateEditorInstance() => new RadioGroup();

        public override void Assign(RepositoryItem item)
        {
            BeginInit();
            base.Assign(item);
            if (item is RepositoryItemRadioGroup r) { Items.Assign(r.Items); Columns = r.Columns; }
            EndInit();
        }

        public int IndexOfValue(object value)
        {
            for (int i = 0; i < Items.Count; i++) if (Equals(Items[i].Value, value)) return i;
            return -1;
        }

        public override string GetDisplayText(object editValue)
        {
            int i = IndexOfValue(editValue);
            return i >= 0 ? Items[i].Description : base.GetDisplayText(editValue);
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureStoreMode PictureStoreMode { get; set; }
        public PictureBoxSizeMode SizeMode { get; set; } = PictureBoxSizeMode.Zoom;
        protected override BaseEdit CreateEditorInstance() => new PictureEdit();
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemPictureEdit p) { PictureStoreMode = p.PictureStoreMode; SizeMode = p.SizeMode; }
        }
        public override string GetDisplayText(object editValue) => "";
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        int minimum, maximum = 10, largeChange = 5, smallChange = 1;

        public int Minimum { get => minimum; set { minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get => maximum; set { maximum = value; OnPropertiesChanged(); } }
        public int LargeChange { get => largeChange; set { largeChange = value; OnPropertiesChanged(); } }
        public int SmallChange { get => smallChange; set { smallChange = value; OnPropertiesChanged(); } }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

        protected override BaseEdit CreateEditorInstance() => new TrackBarControl();

        public override void Assign(RepositoryItem item)
        {
            BeginInit();
            base.Assign(item);
            if (item is RepositoryItemTrackBar t)
            {
                minimum = t.minimum; maximum = t.maximum; largeChange = t.largeChange; smallChange = t.smallChange;
                EditValueChangedFiringMode = t.EditValueChangedFiringMode;
            }
            EndInit();
        }
    }

    public class RepositoryItemZoomTrackBar : RepositoryItemTrackBar
    {
        public ScrollThumbStyle ScrollThumbStyle { get; set; }
        protected override BaseEdit CreateEditorInstance() => new ZoomTrackBarControl();
    }

    public class RepositoryItemBaseProgressBar : RepositoryItem
    {
        public override string GetDisplayText(object editValue) => "";
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItemBaseProgressBar
    {
        int speed = 100;
        bool stopped;

        public int MarqueeAnimationSpeed { get => speed; set { speed = value; OnPropertiesChanged(); } }
        public bool Stopped { get => stopped; set { stopped = value; OnPropertiesChanged(); } }
        public Utils.Drawing.ProgressAnimationMode ProgressAnimationMode { get; set; }

        protected override BaseEdit CreateEditorInstance() => new MarqueeProgressBarControl();

        public override void Assign(RepositoryItem item)
        {
            BeginInit();
            base.Assign(item);
            if (item is RepositoryItemMarqueeProgressBar m) { speed = m.speed; stopped = m.stopped; ProgressAnimationMode = m.ProgressAnimationMode; }
            EndInit();
        }
    }
}

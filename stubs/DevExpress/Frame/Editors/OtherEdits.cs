// Stand-in for DevExpress XtraEditors (not served): check, radio, spin, picture, track bar and progress editors, list boxes and the data navigator on plain Windows Forms.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseCheckEdit : BaseEdit
    {
        readonly CheckBox check = new CheckBox { Dock = DockStyle.Fill, AutoCheck = false };

        public BaseCheckEdit()
        {
            Controls.Add(check);
            HookInner(check);
            check.Click += (s, e) => Toggle();
            EditValue = Properties.ValueUnchecked;
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;

        public CheckState CheckState
        {
            get => Properties.ConvertToCheckState(EditValue);
            set => EditValue = Properties.ConvertFromCheckState(value);
        }

        public bool Checked { get => CheckState == CheckState.Checked; set => CheckState = value ? CheckState.Checked : CheckState.Unchecked; }

        public override string Text { get => Properties.Caption; set => Properties.Caption = value; }

        void Toggle()
        {
            if (Properties.ReadOnly || !Enabled) return;
            CheckState next = CheckState == CheckState.Checked ? CheckState.Unchecked
                : CheckState == CheckState.Unchecked && Properties.AllowGrayed ? CheckState.Indeterminate : CheckState.Checked;
            SetEditValueByUser(Properties.ConvertFromCheckState(next), true);
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); check.Focus(); }

        protected override void UpdateDisplayText()
        {
            check.Text = Properties.Caption;
            check.CheckState = CheckState;
        }
    }

    public class CheckEdit : BaseCheckEdit
    {
        public bool AutoSizeInLayoutControl { get; set; }
    }

    public class RadioGroup : BaseEdit
    {
        int lastIndex = -1;
        bool building;

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemRadioGroup();
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;

        public event EventHandler SelectedIndexChanged;

        [Bindable(true)]
        public int SelectedIndex
        {
            get => Properties.IndexOfValue(EditValue);
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
        }

        protected override void OnPropertiesChanged()
        {
            building = true;
            Controls.Clear();
            int n = Properties.Items.Count, cols = Properties.Columns > 0 ? Properties.Columns : 1;
            int rows = (n + cols - 1) / Math.Max(1, cols);
            for (int i = 0; i < n; i++)
            {
                RadioGroupItem item = Properties.Items[i];
                int index = i;
                var rb = new RadioButton
                {
                    Text = item.Description, Enabled = item.Enabled, AutoSize = false,
                    Bounds = new Rectangle(4 + (i / Math.Max(1, rows)) * (Width / cols), 2 + (i % Math.Max(1, rows)) * 20, Width / cols - 8, 20),
                };
                rb.CheckedChanged += (s, e) => { if (!building && rb.Checked && !Properties.ReadOnly) SetEditValueByUser(Properties.Items[index].Value, false); };
                Controls.Add(rb);
            }
            building = false;
            base.OnPropertiesChanged();
        }

        protected override void UpdateDisplayText()
        {
            int sel = SelectedIndex;
            building = true;
            for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == sel;
            building = false;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            int i = SelectedIndex;
            if (i == lastIndex) return;
            lastIndex = i;
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BaseSpinEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemBaseSpinEdit();
        public new RepositoryItemBaseSpinEdit Properties => (RepositoryItemBaseSpinEdit)base.Properties;
    }

    public class SpinEdit : BaseSpinEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemSpinEdit();
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

        public decimal Value
        {
            get => EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture);
            set => EditValue = Properties.Clamp(value);
        }

        void Spin(int direction)
        {
            if (Properties.ReadOnly) return;
            SetEditValueByUser(Properties.Clamp(Value + direction * Properties.Increment), true);
        }

        protected override void OnClickButton(EditorButton button)
        {
            switch (button.Kind)
            {
                case ButtonPredefines.SpinUp: case ButtonPredefines.Up: case ButtonPredefines.Plus: case ButtonPredefines.SpinRight: case ButtonPredefines.Right: Spin(1); break;
                case ButtonPredefines.SpinDown: case ButtonPredefines.Down: case ButtonPredefines.Minus: case ButtonPredefines.SpinLeft: case ButtonPredefines.Left: Spin(-1); break;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) { Spin(e.KeyCode == Keys.Up ? 1 : -1); e.Handled = true; return; }
            base.OnKeyDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); Spin(Math.Sign(e.Delta)); }
    }

    public class PictureEdit : BaseEdit
    {
        readonly PictureBox box = new PictureBox { Dock = DockStyle.Fill };

        public PictureEdit() { Controls.Add(box); HookInner(box); }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPictureEdit();
        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;

        protected override void UpdateDisplayText()
        {
            box.SizeMode = Properties.SizeMode;
            if (EditValue is Image img) box.Image = img;
            else if (EditValue is byte[] bytes && bytes.Length > 0) box.Image = Image.FromStream(new MemoryStream(bytes));
            else box.Image = null;
        }
    }

    public class TrackBarControl : BaseEdit
    {
        readonly TrackBar bar = new TrackBar { Dock = DockStyle.Fill, TickStyle = TickStyle.None, AutoSize = false };
        bool updating;

        public TrackBarControl()
        {
            Controls.Add(bar);
            HookInner(bar);
            bar.ValueChanged += (s, e) => { if (!updating) SetEditValueByUser(bar.Value, false); };
            ApplyRange();
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTrackBar();
        public new RepositoryItemTrackBar Properties => (RepositoryItemTrackBar)base.Properties;

        void ApplyRange()
        {
            updating = true;
            bar.Minimum = Properties.Minimum;
            bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            bar.LargeChange = Properties.LargeChange;
            bar.SmallChange = Properties.SmallChange;
            updating = false;
        }

        protected override void OnPropertiesChanged() { ApplyRange(); base.OnPropertiesChanged(); }

        protected override void UpdateDisplayText()
        {
            int v;
            try { v = EditValue == null || EditValue is DBNull ? bar.Minimum : Convert.ToInt32(EditValue, CultureInfo.InvariantCulture); }
            catch (FormatException) { v = bar.Minimum; }
            updating = true;
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, v));
            updating = false;
        }
    }

    public class ZoomTrackBarControl : TrackBarControl
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemZoomTrackBar();
    }

    public class ProgressBarBaseControl : BaseEdit
    {
        protected readonly ProgressBar Bar = new ProgressBar { Dock = DockStyle.Fill };
        public ProgressBarBaseControl() { Controls.Add(Bar); TabStop = false; }
    }

    public class MarqueeProgressBarControl : ProgressBarBaseControl
    {
        public MarqueeProgressBarControl() { ApplyStyle(); }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMarqueeProgressBar();
        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;

        void ApplyStyle()
        {
            bool run = !Properties.Stopped && Enabled;
            Bar.Style = run ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
            Bar.MarqueeAnimationSpeed = run ? Math.Max(1, Properties.MarqueeAnimationSpeed) : 0;
        }

        protected override void OnPropertiesChanged() { ApplyStyle(); base.OnPropertiesChanged(); }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); ApplyStyle(); }
    }

    public class BaseListBoxControl : BaseStyleControl, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        protected readonly ListBox List;
        readonly ListBoxItemCollection items;
        bool filling;

        public BaseListBoxControl()
        {
            List = CreateList();
            List.Dock = DockStyle.Fill;
            List.IntegralHeight = false;
            Controls.Add(List);
            List.SelectedIndexChanged += (s, e) => { if (!filling) OnSelectedIndexChanged(e); };
            List.KeyDown += (s, e) => OnKeyDown(e);
            List.Click += (s, e) => OnClick(e);
            List.DoubleClick += (s, e) => OnDoubleClick(e);
            List.MouseDown += (s, e) => OnMouseDown(e);
            List.MouseUp += (s, e) => OnMouseUp(e);
            items = CreateItems();
            items.CollectionChanged += (s, e) => FillItems();
        }

        protected virtual ListBox CreateList() => new ListBox();
        protected virtual ListBoxItemCollection CreateItems() => new ListBoxItemCollection();

        public ListBoxItemCollection Items => items;
        public HighlightStyle HighlightedItemStyle { get; set; }

        public event EventHandler SelectedIndexChanged;

        public object DataSource
        {
            get => List.DataSource;
            set { List.DataSource = value; if (value == null) FillItems(); }
        }
        public string DisplayMember { get => List.DisplayMember; set => List.DisplayMember = value; }
        public string ValueMember { get => List.ValueMember; set => List.ValueMember = value; }

        [Bindable(true)]
        public int SelectedIndex { get => List.SelectedIndex; set => List.SelectedIndex = value; }
        public object SelectedItem { get => List.SelectedItem; set => List.SelectedItem = value; }

        // With no data source the value is the item itself (or its ValueMember).
        public object SelectedValue
        {
            get
            {
                if (List.DataSource != null) return List.SelectedValue;
                object item = List.SelectedItem;
                if (item == null || string.IsNullOrEmpty(ValueMember)) return item;
                return TypeDescriptor.GetProperties(item).Find(ValueMember, true)?.GetValue(item);
            }
            set { if (List.DataSource != null) List.SelectedValue = value; else List.SelectedItem = value; }
        }

        protected virtual void OnSelectedIndexChanged(EventArgs e) => SelectedIndexChanged?.Invoke(this, e);

        protected virtual void FillItems()
        {
            if (List.DataSource != null) return;
            filling = true;
            List.BeginUpdate();
            List.Items.Clear();
            foreach (object o in items) List.Items.Add(o);
            List.EndUpdate();
            filling = false;
        }

        // Repainting a bound list first takes in items added to or removed from its source.
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            if (List.DataSource == null || List.BindingContext == null) return;
            var cm = List.BindingContext[List.DataSource] as CurrencyManager;
            if (cm != null && cm.Count != List.Items.Count)
            {
                int index = List.SelectedIndex;
                cm.Refresh();
                if (index >= 0 && index < List.Items.Count) List.SelectedIndex = index;
            }
            List.Invalidate();
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); List.Focus(); }
    }

    public class ListBoxControl : BaseListBoxControl { }

    public class BaseCheckedListBoxControl : BaseListBoxControl
    {
        bool syncing;

        public BaseCheckedListBoxControl()
        {
            var clb = (CheckedListBox)List;
            clb.CheckOnClick = true;
            clb.ItemCheck += (s, e) =>
            {
                if (syncing || e.Index >= Items.Count) return;
                Items[e.Index].CheckState = e.NewValue;
            };
        }

        protected override ListBox CreateList() => new CheckedListBox();
        protected override ListBoxItemCollection CreateItems() => new CheckedItems();

        public new CheckedListBoxItemCollection Items => ((CheckedItems)base.Items).Inner;

        protected override void FillItems()
        {
            if (List.DataSource != null || !(List is CheckedListBox clb)) return;
            syncing = true;
            clb.BeginUpdate();
            clb.Items.Clear();
            foreach (CheckedListBoxItem item in Items) clb.Items.Add(item, item.CheckState);
            clb.EndUpdate();
            syncing = false;
        }

        // Items typed for checked lists; the base list sees the same change notifications.
        class CheckedItems : ListBoxItemCollection
        {
            public readonly CheckedListBoxItemCollection Inner = new CheckedListBoxItemCollection();
            public CheckedItems() { Inner.CollectionChanged += (s, e) => OnChanged(); }
        }
    }

    public class CheckedListBoxControl : BaseCheckedListBoxControl { }

    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }
    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }

    public class NavigatorButton
    {
        internal NavigatorButton(NavigatorBase owner, NavigatorButtonType type, string glyph, string hint) { Owner = owner; ButtonType = type; Glyph = glyph; Hint = hint; }
        internal readonly NavigatorBase Owner;
        internal readonly string Glyph;
        bool visible = true, enabled = true;
        public NavigatorButtonType ButtonType { get; }
        public string Hint { get; set; }
        public bool Visible { get => visible; set { visible = value; Owner.RebuildButtons(); } }
        public bool Enabled { get => enabled; set { enabled = value; Owner.RebuildButtons(); } }
    }

    public class NavigatorButtons
    {
        internal readonly NavigatorButton[] All;

        internal NavigatorButtons(NavigatorBase owner)
        {
            All = new[]
            {
                First = new NavigatorButton(owner, NavigatorButtonType.First, "|<", "First"),
                PrevPage = new NavigatorButton(owner, NavigatorButtonType.PrevPage, "<<", "Previous page"),
                Prev = new NavigatorButton(owner, NavigatorButtonType.Prev, "<", "Previous"),
                Next = new NavigatorButton(owner, NavigatorButtonType.Next, ">", "Next"),
                NextPage = new NavigatorButton(owner, NavigatorButtonType.NextPage, ">>", "Next page"),
                Last = new NavigatorButton(owner, NavigatorButtonType.Last, ">|", "Last"),
                Append = new NavigatorButton(owner, NavigatorButtonType.Append, "+", "Append"),
                Remove = new NavigatorButton(owner, NavigatorButtonType.Remove, "-", "Delete"),
                Edit = new NavigatorButton(owner, NavigatorButtonType.Edit, "E", "Edit"),
                EndEdit = new NavigatorButton(owner, NavigatorButtonType.EndEdit, "OK", "End edit"),
                CancelEdit = new NavigatorButton(owner, NavigatorButtonType.CancelEdit, "X", "Cancel edit"),
            };
        }

        public NavigatorButton First { get; }
        public NavigatorButton PrevPage { get; }
        public NavigatorButton Prev { get; }
        public NavigatorButton Next { get; }
        public NavigatorButton NextPage { get; }
        public NavigatorButton Last { get; }
        public NavigatorButton Append { get; }
        public NavigatorButton Remove { get; }
        public NavigatorButton Edit { get; }
        public NavigatorButton EndEdit { get; }
        public NavigatorButton CancelEdit { get; }
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button) { Button = button; }
        public NavigatorButton Button { get; }
        public bool Handled { get; set; }
    }
    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    // A row of buttons that moves through (and edits) a list; the kinds' default actions run unless ButtonClick sets Handled.
    public class NavigatorBase : BaseControl
    {
        readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Margin = Padding.Empty };
        readonly ToolTip tips = new ToolTip();

        public NavigatorBase()
        {
            Buttons = new NavigatorButtons(this);
            Controls.Add(panel);
            RebuildButtons();
        }

        public NavigatorButtons Buttons { get; }
        public BorderStyles ButtonStyle { get; set; }
        public NavigatorButtonsTextLocation TextLocation { get; set; }

        public event NavigatorButtonClickEventHandler ButtonClick;

        internal void RebuildButtons()
        {
            if (Buttons == null) return;
            panel.Controls.Clear();
            foreach (NavigatorButton nb in Buttons.All)
            {
                if (!nb.Visible) continue;
                var b = new Button { Image = EditorButton.TextImage(nb.Glyph, Font), Width = 26, Height = Math.Max(20, Height - 2), Enabled = nb.Enabled, Margin = Padding.Empty, Padding = Padding.Empty, TabStop = false, Tag = nb };
                b.Click += (s, e) => PerformClick((NavigatorButton)((Button)s).Tag);
                tips.SetToolTip(b, nb.Hint);
                panel.Controls.Add(b);
            }
            UpdateButtons();
        }

        // Sets each shown button's state again, as the list it works on has changed.
        internal void UpdateButtons()
        {
            foreach (Button b in panel.Controls)
            {
                var nb = (NavigatorButton)b.Tag;
                b.Enabled = nb.Enabled && CanUse(nb.ButtonType);
            }
        }

        protected virtual bool CanUse(NavigatorButtonType type) => true;

        public void PerformClick(NavigatorButton button)
        {
            var e = new NavigatorButtonClickEventArgs(button);
            ButtonClick?.Invoke(this, e);
            if (!e.Handled) DoAction(button.ButtonType);
        }

        protected virtual void DoAction(NavigatorButtonType type) { }
    }

    // The buttons that act on a row are offered only while the data source has a current row.
    public class DataNavigator : NavigatorBase
    {
        object dataSource;
        CurrencyManager followed;

        public object DataSource { get => dataSource; set { dataSource = value; Follow(); } }

        CurrencyManager Manager => dataSource is ICurrencyManagerProvider p ? p.CurrencyManager
            : dataSource != null && BindingContext != null ? BindingContext[dataSource] as CurrencyManager : null;

        void Follow()
        {
            if (followed != null)
            {
                followed.ItemChanged -= ListMoved;
                followed.PositionChanged -= ListMoved;
            }
            followed = Manager;
            if (followed != null)
            {
                followed.ItemChanged += ListMoved;
                followed.PositionChanged += ListMoved;
            }
            UpdateButtons();
        }

        void ListMoved(object sender, EventArgs e) => UpdateButtons();

        protected override void OnBindingContextChanged(EventArgs e) { base.OnBindingContextChanged(e); Follow(); }

        protected override bool CanUse(NavigatorButtonType type) =>
            type == NavigatorButtonType.Append || type == NavigatorButtonType.Custom || followed != null && followed.Position >= 0 && followed.Position < followed.Count;

        protected override void DoAction(NavigatorButtonType type)
        {
            CurrencyManager cm = Manager;
            if (cm == null) return;
            switch (type)
            {
                case NavigatorButtonType.First: cm.Position = 0; break;
                case NavigatorButtonType.Prev: cm.Position--; break;
                case NavigatorButtonType.Next: cm.Position++; break;
                case NavigatorButtonType.Last: cm.Position = cm.Count - 1; break;
                case NavigatorButtonType.PrevPage: cm.Position = Math.Max(0, cm.Position - 10); break;
                case NavigatorButtonType.NextPage: cm.Position = Math.Min(cm.Count - 1, cm.Position + 10); break;
                case NavigatorButtonType.Append: cm.AddNew(); break;
                case NavigatorButtonType.Remove: if (cm.Position >= 0) cm.RemoveAt(cm.Position); break;
                case NavigatorButtonType.EndEdit: cm.EndCurrentEdit(); break;
                case NavigatorButtonType.CancelEdit: cm.CancelCurrentEdit(); break;
            }
        }
    }

    // The navigator a grid shows at its bottom; the grid sets Navigate to move through its rows.
    public class ControlNavigator : NavigatorBase
    {
        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }
        public Utils.ToolTipIconType ToolTipIconType { get; set; }
        public Utils.DefaultBoolean AllowHtmlTextInToolTip { get; set; }

        internal Action<NavigatorButtonType> Navigate;

        protected override void DoAction(NavigatorButtonType type) => Navigate?.Invoke(type);
    }
}

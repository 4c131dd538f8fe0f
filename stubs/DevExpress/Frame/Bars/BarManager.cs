// Stand-in for DevExpress XtraBars (not served): the bar manager turns its bars into a MenuStrip, ToolStrips and a StatusStrip; popup menus are ContextMenuStrips.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    public class OptionsBar
    {
        public bool UseWholeRow { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool AllowRename { get; set; }
        public bool MultiLine { get; set; }
    }

    public class Bar
    {
        public BarManager Manager { get; internal set; }
        public string BarName { get; set; }
        [Localizable(true)]
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public OptionsBar OptionsBar { get; } = new OptionsBar();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public bool Visible { get; set; } = true;
    }

    public class Bars : CollectionBase
    {
        readonly BarManager manager;
        internal Bars(BarManager manager) { this.manager = manager; }
        public Bar this[int index] => (Bar)List[index];
        public int Add(Bar bar) => List.Add(bar);
        public void AddRange(Bar[] bars) { foreach (Bar b in bars) Add(b); }
        protected override void OnInsertComplete(int index, object value) => ((Bar)value).Manager = manager;
    }

    // The strip area on one side of the manager's form.
    public class BarDockControl : Control
    {
        public BarDockControl() { TabStop = false; Height = 0; }
        public BarManager Manager { get; internal set; }
        public BarDockStyle DockStyle { get; set; }
    }

    public class BarDockControls : CollectionBase
    {
        readonly BarManager manager;
        internal BarDockControls(BarManager manager) { this.manager = manager; }
        public BarDockControl this[int index] => (BarDockControl)List[index];
        public BarDockControl this[BarDockStyle style] { get { foreach (BarDockControl c in List) if (c.DockStyle == style) return c; return null; } }
        public int Add(BarDockControl control) => List.Add(control);

        // The designer adds them in the order top, bottom, left, right.
        protected override void OnInsertComplete(int index, object value)
        {
            var c = (BarDockControl)value;
            c.Manager = manager;
            BarDockStyle[] order = { BarDockStyle.Top, BarDockStyle.Bottom, BarDockStyle.Left, BarDockStyle.Right };
            c.DockStyle = index < order.Length ? order[index] : BarDockStyle.Top;
            c.Dock = c.DockStyle == BarDockStyle.Top ? DockStyle.Top : c.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom
                : c.DockStyle == BarDockStyle.Left ? DockStyle.Left : DockStyle.Right;
            if (c.Dock == DockStyle.Left || c.Dock == DockStyle.Right) c.Width = 0; else c.Height = 0;
        }
    }

    public class BarManagerProperties
    {
        public bool AllowLinkLighting { get; set; } = true;
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController(IContainer container) { container?.Add(this); }
        public string PaintStyleName { get; set; } = "Default";
        public BarManagerProperties PropertiesBar { get; } = new BarManagerProperties();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BarManager : Component, ISupportInitialize
    {
        Control form;
        int initCount;
        bool built;
        readonly ArrayList strips = new ArrayList();

        public BarManager()
        {
            Bars = new Bars(this); Items = new BarItems(this); DockControls = new BarDockControls(this);
            managers.Add(this);
            if (filter == null) { filter = new ShortcutFilter(); Application.AddMessageFilter(filter); }
        }
        public BarManager(IContainer container) : this() { container?.Add(this); }

        public event ItemClickEventHandler ItemClick;

        public Bars Bars { get; }
        public BarItems Items { get; }
        public BarDockControls DockControls { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public object Images { get; set; }
        public BarAndDockingController Controller { get; set; }
        public Docking.DockManager DockManager { get; set; }
        public int MaxItemId { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowItemAnimatedHighlighting { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public bool AutoSaveInRegistry { get; set; }
        public bool UseAltKeyForMenu { get; set; } = true;
        public bool UseF10KeyForMenu { get; set; } = true;

        public Control Form
        {
            get => form;
            set
            {
                if (form != null) form.HandleCreated -= Form_HandleCreated;
                form = value;
                if (form != null) form.HandleCreated += Form_HandleCreated;
            }
        }

        // The form's thread: items changed from another thread hand their links over to it.
        internal readonly System.Threading.Thread Thread = System.Threading.Thread.CurrentThread;

        void Form_HandleCreated(object sender, EventArgs e)
        {
            if (!built) Build();
            // Items changed from another thread before the form had its window show that now.
            else foreach (BarItem item in Items) item.UpdateLinks();
        }

        static readonly System.Collections.Generic.List<BarManager> managers = new System.Collections.Generic.List<BarManager>();
        static ShortcutFilter filter;

        // Runs item shortcuts: from the focused control outwards (an MDI child, then its parent),
        // the first manager whose form holds an enabled, visible item with that shortcut wins. The click
        // runs after the filter, as a menu click does: Mono holds its filter lock while filtering.
        sealed class ShortcutFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
                if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) return false;
                Keys key = ((Keys)(int)(long)m.WParam & Keys.KeyCode) | Control.ModifierKeys;
                if ((key & (Keys.Control | Keys.Alt)) == 0 && !((key & Keys.KeyCode) >= Keys.F1 && (key & Keys.KeyCode) <= Keys.F24) && (key & Keys.KeyCode) != Keys.Delete)
                    return false;
                Control c = Control.FromChildHandle(m.HWnd);
                // Under Mono a key may come with no window of a form (the focus went with a closed dialog or drop-down, or with a
                // control disabled while it had it): it goes to the last visible top-level form, from its active MDI child.
                if (c?.FindForm() == null)
                    foreach (Form f in Application.OpenForms) if (f.Visible && f.TopLevel) c = f.ActiveMdiChild ?? f;
                for (; c != null; c = c.Parent ?? (c as Form)?.MdiParent)
                    foreach (BarManager bm in managers.ToArray())
                    {
                        if (bm.form != c) continue;
                        foreach (BarItem item in bm.Items)
                            if (item.ItemShortcut.IsExist && item.ItemShortcut.Key == key && item.Enabled && item.IsVisible)
                            {
                                c.BeginInvoke((MethodInvoker)item.PerformClick);
                                return true;
                            }
                    }
                return false;
            }
        }

        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0 && --initCount == 0) Build(); }

        internal void RaiseItemClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);

        // Recreates the strips from the bars: the main menu as a MenuStrip, the status bar as a
        // StatusStrip, other bars as ToolStrips, each in the dock control of its side.
        public void Build()
        {
            if (form == null) return;
            built = true;
            foreach (ToolStrip s in strips) { s.Parent?.Controls.Remove(s); s.Dispose(); }
            strips.Clear();
            var ordered = new System.Collections.Generic.List<Bar>();
            foreach (Bar bar in Bars) if (bar.Visible) ordered.Add(bar);
            ordered.Sort((x, y) => x.DockRow != y.DockRow ? x.DockRow.CompareTo(y.DockRow) : x.DockCol.CompareTo(y.DockCol));
            // Docked controls stack in reverse order of adding, so the first row is added last.
            for (int i = ordered.Count - 1; i >= 0; i--)
            {
                Bar bar = ordered[i];
                ToolStrip strip;
                StripKind kind;
                if (bar == MainMenu) { strip = new MenuStrip(); kind = StripKind.Menu; }
                else if (bar == StatusBar) { strip = new StatusStrip(); kind = StripKind.Status; }
                else { strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden }; kind = StripKind.Tool; }
                strip.Name = bar.BarName;
                strip.Text = bar.Text ?? bar.BarName;
                strip.ImageList = (Images as Utils.ImageCollection)?.ImageList ?? Images as ImageList;
                BarStripBuilder.Fill(strip.Items, bar.LinksPersistInfo, kind, this);
                Place(strip, bar.DockStyle);
                strips.Add(strip);
                if (kind == StripKind.Menu && form is Form f && f.MainMenuStrip == null) f.MainMenuStrip = (MenuStrip)strip;
            }
        }

        void Place(ToolStrip strip, BarDockStyle side)
        {
            BarDockControl host = DockControls[side == BarDockStyle.None || side == BarDockStyle.Standalone ? BarDockStyle.Top : side];
            bool vertical = side == BarDockStyle.Left || side == BarDockStyle.Right;
            if (vertical) strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            strip.Dock = side == BarDockStyle.Bottom ? DockStyle.Bottom : side == BarDockStyle.Left ? DockStyle.Left : side == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
            if (host == null)
            {
                form.Controls.Add(strip);
                return;
            }
            if (host.Parent == null) form.Controls.Add(host);
            host.Controls.Add(strip);
            strip.SizeChanged += (s, e) => FitHost(host);
            strip.VisibleChanged += (s, e) => FitHost(host);
            FitHost(host);
        }

        static void FitHost(BarDockControl host)
        {
            int size = 0;
            bool vertical = host.Dock == DockStyle.Left || host.Dock == DockStyle.Right;
            foreach (Control c in host.Controls) if (c.Visible) size += vertical ? c.Width : c.Height;
            if (vertical) host.Width = size; else host.Height = size;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { managers.Remove(this); foreach (ToolStrip s in strips) s.Dispose(); }
            base.Dispose(disposing);
        }
    }

    public class PopupMenuBase : Component, ISupportInitialize
    {
        ContextMenuStrip menu;

        public PopupMenuBase(IContainer container) { container?.Add(this); }
        public PopupMenuBase(BarManager manager) { Manager = manager; }

        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public int MenuBarWidth { get; set; }

        public void AddItem(BarItem item) => LinksPersistInfo.Add(new LinkPersistInfo(item));

        public void ShowPopup(Point screenPoint)
        {
            ContextMenuStrip old = menu;
            menu = new ContextMenuStrip();
            menu.ImageList = (Manager?.Images as Utils.ImageCollection)?.ImageList ?? Manager?.Images as ImageList;
            BarStripBuilder.Fill(menu.Items, LinksPersistInfo, StripKind.DropDown, Manager);
            ContextMenuStrip shown = menu;
            menu.Closed += (s, a) =>
            {
                // Disposed later, after the clicked item's handlers have run.
                Control owner = Manager?.Form;
                if (owner != null && owner.IsHandleCreated) owner.BeginInvoke((MethodInvoker)(() => { if (shown != menu) shown.Dispose(); }));
            };
            old?.Dispose();
            menu.Show(screenPoint);
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) menu?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class PopupMenu : PopupMenuBase
    {
        public PopupMenu(IContainer container) : base(container) { }
        public PopupMenu(BarManager manager) : base(manager) { }
    }

    // A panel of controls shown over its form at a screen point until hidden (or, if so set, until a click outside it).
    public class PopupControlContainer : Control, ISupportInitialize, IMessageFilter
    {
        Control homeParent;
        Point homeLocation;
        bool filtering;

        public PopupControlContainer() { Visible = false; }
        public PopupControlContainer(IContainer container) : this() { container?.Add(new ContainerComponent(this)); }

        public BarManager Manager { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public bool CloseOnLostFocus { get; set; } = true;
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public bool UseDisabledStatePainter { get; set; } = true;
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public bool IsPopupOpen { get; private set; }

        public void ShowPopup(Point screenPoint)
        {
            Form top = (Manager?.Form ?? homeParent ?? Parent)?.FindForm() ?? FindForm();
            if (top == null) return;
            if (!IsPopupOpen) { homeParent = Parent; homeLocation = Location; }
            if (Parent != top) { Parent?.Controls.Remove(this); top.Controls.Add(this); }
            Point p = top.PointToClient(screenPoint);
            p.X = Math.Max(0, Math.Min(p.X, top.ClientSize.Width - Width));
            p.Y = Math.Max(0, Math.Min(p.Y, top.ClientSize.Height - Height));
            Location = p;
            Visible = true;
            BringToFront();
            IsPopupOpen = true;
            if ((CloseOnOuterMouseClick || CloseOnLostFocus) && !filtering) { Application.AddMessageFilter(this); filtering = true; }
        }

        public void HidePopup()
        {
            if (filtering) { Application.RemoveMessageFilter(this); filtering = false; }
            if (!IsPopupOpen) return;
            IsPopupOpen = false;
            Visible = false;
            if (homeParent != null && Parent != homeParent) { Parent?.Controls.Remove(this); homeParent.Controls.Add(this); Location = homeLocation; }
        }

        // A mouse press outside the open container closes it.
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            const int WM_LBUTTONDOWN = 0x201, WM_RBUTTONDOWN = 0x204, WM_MBUTTONDOWN = 0x207;
            if (IsPopupOpen && (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN || m.Msg == WM_MBUTTONDOWN)
                && !RectangleToScreen(ClientRectangle).Contains(Cursor.Position))
                BeginInvoke((MethodInvoker)HidePopup);
            return false;
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && filtering) { Application.RemoveMessageFilter(this); filtering = false; }
            base.Dispose(disposing);
        }

        // Lets the designer's container dispose the popup with the form's components.
        sealed class ContainerComponent : Component
        {
            readonly Control owner;
            public ContainerComponent(Control owner) { this.owner = owner; }
            protected override void Dispose(bool disposing) { if (disposing) owner.Dispose(); base.Dispose(disposing); }
        }
    }
}

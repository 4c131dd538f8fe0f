// Stand-in for DevExpress XtraTab and XtraTabbedMdi (not served): tab pages and MDI tabs under a WinForms TabControl header.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangingEventArgs : CancelEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
    }

    // A strip of tab headers only (the pages are shown by the owner).
    internal class TabHeader : TabControl
    {
        public TabHeader()
        {
            Dock = DockStyle.Top;
            TabStop = false;
            // A click on a tab takes no focus (Mono's TabControl still focuses itself as its tab changes).
            SetStyle(ControlStyles.Selectable, false);
            FitHeight();
        }
        void FitHeight() => Height = Math.Max(ItemSize.Height, Font.Height + 8) + 4;
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); FitHeight(); }
        // The header's own pages lie below the strip: under Mono a selected one showed where the strip's captions are.
        public override Rectangle DisplayRectangle => new Rectangle(0, Height, Width, 1);
    }

    public class XtraTabPage : Panel
    {
        public XtraTabPage() { Dock = DockStyle.Fill; }

        public XtraTabControl TabControl { get; internal set; }

        [Localizable(true), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text { get => base.Text; set { base.Text = value; TabControl?.SyncHeaders(); } }
    }

    public class XtraTabPageCollection : CollectionBase
    {
        readonly XtraTabControl owner;
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        public XtraTabPage this[int index] => (XtraTabPage)List[index];
        public int Add(XtraTabPage page) => List.Add(page);
        public void AddRange(XtraTabPage[] pages) { foreach (XtraTabPage p in pages) Add(p); }
        public bool Contains(XtraTabPage page) => List.Contains(page);
        public int IndexOf(XtraTabPage page) => List.IndexOf(page);

        protected override void OnInsertComplete(int index, object value) => owner.PageAdded((XtraTabPage)value);
        protected override void OnRemoveComplete(int index, object value) => owner.PageRemoved((XtraTabPage)value);
        protected override void OnClear() { foreach (XtraTabPage p in new ArrayList(List)) owner.PageRemoved(p); }
    }

    public class XtraTabControl : Control, ISupportInitialize
    {
        readonly TabHeader header = new TabHeader();
        XtraTabPage selected, pending;
        bool syncing;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            Controls.Add(header);
            header.SelectedIndexChanged += (s, e) => { if (!syncing) SelectFromHeader(); };
        }

        protected override Size DefaultSize => new Size(300, 300);

        public XtraTabPageCollection TabPages { get; }
        public object Images { get; set; }
        public string PaintStyleName { get; set; } = "Default";
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        public XtraTabPage SelectedTabPage
        {
            get => selected;
            set
            {
                // The designer selects a page before adding the pages.
                if (value != null && !TabPages.Contains(value)) { pending = value; return; }
                if (value == selected) return;
                var changing = new TabPageChangingEventArgs(selected, value);
                SelectedPageChanging?.Invoke(this, changing);
                if (changing.Cancel) { SyncHeaders(); return; }
                XtraTabPage prev = selected;
                selected = value;
                ShowSelected();
                SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, value));
            }
        }

        public int SelectedTabPageIndex
        {
            get => selected == null ? -1 : TabPages.IndexOf(selected);
            set => SelectedTabPage = value >= 0 && value < TabPages.Count ? TabPages[value] : null;
        }

        internal void PageAdded(XtraTabPage page)
        {
            page.TabControl = this;
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            if (page.Parent != this) Controls.Add(page);
            page.BringToFront();
            if (selected == null) { selected = page; ShowSelected(); }
            else SyncHeaders();
            if (page == pending) { pending = null; SelectedTabPage = page; }
        }

        internal void PageRemoved(XtraTabPage page)
        {
            page.TabControl = null;
            Controls.Remove(page);
            if (page == selected)
            {
                selected = null;
                SelectedTabPage = TabPages.Count > 0 ? TabPages[0] : null;
            }
            SyncHeaders();
        }

        void ShowSelected()
        {
            foreach (XtraTabPage p in TabPages) if (p != selected) p.Visible = false;
            if (selected != null) selected.Visible = true;
            SyncHeaders();
        }

        // Header tabs mirror the pages and the selection.
        internal void SyncHeaders()
        {
            syncing = true;
            try
            {
                while (header.TabPages.Count > TabPages.Count) header.TabPages.RemoveAt(header.TabPages.Count - 1);
                while (header.TabPages.Count < TabPages.Count) header.TabPages.Add(new TabPage());
                for (int i = 0; i < TabPages.Count; i++)
                {
                    TabPage t = header.TabPages[i];
                    t.Tag = TabPages[i];
                    if (t.Text != TabPages[i].Text) t.Text = TabPages[i].Text;
                }
                int sel = TabPages.IndexOf(selected);
                if (sel >= 0 && header.SelectedIndex != sel) header.SelectedIndex = sel;
            }
            finally { syncing = false; }
        }

        void SelectFromHeader()
        {
            if (header.SelectedTab?.Tag is XtraTabPage page) SelectedTabPage = page;
        }

        public void BeginInit() { }
        // The designer sizes the control with its layout suspended and resumes it without a layout (ResumeLayout(false)), and
        // a layout passes over hidden pages: the header and every page are placed here, so what is anchored in a page keeps its place.
        public void EndInit()
        {
            SyncHeaders();
            header.Width = Width;
            foreach (XtraTabPage p in TabPages) p.SetBounds(0, header.Height, Width, Height - header.Height);
        }
    }
}

namespace DevExpress.XtraTabbedMdi
{
    public enum SetNextMdiChildMode { Default, TabControl, Windows }

    public class XtraMdiTabPage
    {
        readonly XtraTabbedMdiManager manager;
        string text;
        internal XtraMdiTabPage(XtraTabbedMdiManager manager, Form child) { this.manager = manager; MdiChild = child; text = child.Text; }
        public Form MdiChild { get; }
        public string Text { get => text; set { text = value; manager.SyncHeaders(); } }
    }

    // Shows one tab per MDI child of MdiParent above the MDI area; a tab click activates its child.
    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        readonly List<XtraMdiTabPage> pages = new List<XtraMdiTabPage>();
        XtraTab.TabHeader header;
        Form mdiParent;
        XtraMdiTabPage selected;
        bool syncing;

        public XtraTabbedMdiManager(IContainer container) { container?.Add(this); }

        public event EventHandler SelectedPageChanged;

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public XtraTab.PageAppearance AppearancePage { get; } = new XtraTab.PageAppearance();
        public SetNextMdiChildMode SetNextMdiChildMode { get; set; }

        public XtraMdiTabPage SelectedPage
        {
            get => selected;
            set { if (value != null) value.MdiChild.Activate(); }
        }

        public Form MdiParent
        {
            get => mdiParent;
            set
            {
                if (value == mdiParent) return;
                if (mdiParent != null)
                {
                    mdiParent.MdiChildActivate -= Parent_MdiChildActivate;
                    mdiParent.ControlAdded -= Parent_ControlAdded;
                    header?.Dispose();
                    header = null;
                    pages.Clear();
                    selected = null;
                }
                mdiParent = value;
                if (mdiParent == null) return;
                header = new XtraTab.TabHeader();
                header.SelectedIndexChanged += (s, e) =>
                {
                    if (!syncing && header.SelectedTab?.Tag is XtraMdiTabPage p) p.MdiChild.Activate();
                    // Mono's strip takes the focus as its tab changes (a click, or a file activated otherwise); DevExpress's tabs
                    // leave it in the file's window, where Ctrl+F4 closes the file.
                    Form child = mdiParent.ActiveMdiChild;
                    if (header.Focused && child != null)
                    {
                        if (child.ActiveControl != null) child.ActiveControl.Focus();
                        else child.SelectNextControl(null, true, true, true, false);
                    }
                };
                mdiParent.Controls.Add(header);
                Arrange();
                mdiParent.MdiChildActivate += Parent_MdiChildActivate;
                mdiParent.ControlAdded += Parent_ControlAdded;
                Sync();
            }
        }

        // The tab strip docks just above the MDI area, inside the form's bars.
        void Arrange()
        {
            header.BringToFront();
            foreach (Control c in mdiParent.Controls) if (c is MdiClient mc) mc.BringToFront();
        }

        void Parent_ControlAdded(object sender, ControlEventArgs e) { if (e.Control is MdiClient) Arrange(); }

        void Parent_MdiChildActivate(object sender, EventArgs e) => Sync();

        void Sync()
        {
            if (mdiParent == null) return;
            var children = new List<Form>();
            foreach (Form f in mdiParent.MdiChildren) if (!f.IsDisposed && f.Visible) children.Add(f);
            foreach (XtraMdiTabPage p in pages.ToArray())
                if (!children.Contains(p.MdiChild)) pages.Remove(p);
            foreach (Form f in children)
                if (pages.Find(p => p.MdiChild == f) == null)
                {
                    Form child = f;
                    var page = new XtraMdiTabPage(this, child);
                    pages.Add(page);
                    child.FormClosed += (s, e) => { child.Visible = false; Sync(); };
                    child.VisibleChanged += (s, e) => Sync();
                }
            Form active = mdiParent.ActiveMdiChild;
            if (active != null && active.WindowState != FormWindowState.Maximized) active.WindowState = FormWindowState.Maximized;
            XtraMdiTabPage now = pages.Find(p => p.MdiChild == active);
            SyncHeaders();
            if (now != selected)
            {
                selected = now;
                SyncHeaders();
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void SyncHeaders()
        {
            if (header == null) return;
            syncing = true;
            try
            {
                while (header.TabPages.Count > pages.Count) header.TabPages.RemoveAt(header.TabPages.Count - 1);
                while (header.TabPages.Count < pages.Count) header.TabPages.Add(new TabPage());
                for (int i = 0; i < pages.Count; i++)
                {
                    header.TabPages[i].Tag = pages[i];
                    if (header.TabPages[i].Text != pages[i].Text) header.TabPages[i].Text = pages[i].Text;
                }
                int sel = pages.IndexOf(selected);
                if (sel >= 0 && header.SelectedIndex != sel) header.SelectedIndex = sel;
                header.Visible = pages.Count > 0;
            }
            finally { syncing = false; }
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) MdiParent = null;
            base.Dispose(disposing);
        }
    }
}

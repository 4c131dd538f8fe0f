// Stand-in for DevExpress XtraBars Ribbon (not served): the selected ribbon page's groups shown as one plain ToolStrip.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; } = true;
    }

    public class RibbonPageGroupItemLinkCollection : CollectionBase
    {
        internal RibbonPageGroup Group;
        public BarItem this[int index] => (BarItem)List[index];
        public int Add(BarItem item) => List.Add(item);
        protected override void OnInsertComplete(int index, object value) => Group?.Changed();
        protected override void OnRemoveComplete(int index, object value) => Group?.Changed();
    }

    public class RibbonPageGroup : Component
    {
        bool visible = true;
        string text = "";

        public RibbonPageGroup() { ItemLinks = new RibbonPageGroupItemLinkCollection { Group = this }; }

        public RibbonPageGroupItemLinkCollection ItemLinks { get; }
        public string Name { get; set; }
        [Localizable(true)]
        public string Text { get => text; set { text = value ?? ""; Changed(); } }
        public bool ShowCaptionButton { get; set; } = true;
        public bool Visible { get => visible; set { visible = value; Changed(); } }
        internal RibbonPage Page { get; set; }

        internal void Changed() => Page?.Changed();
    }

    public class RibbonPageGroupCollection : CollectionBase
    {
        internal RibbonPage Page;
        public RibbonPageGroup this[int index] => (RibbonPageGroup)List[index];
        public int Add(RibbonPageGroup g) => List.Add(g);
        public void AddRange(RibbonPageGroup[] groups) { foreach (RibbonPageGroup g in groups) Add(g); }
        protected override void OnInsertComplete(int index, object value) { ((RibbonPageGroup)value).Page = Page; Page?.Changed(); }
    }

    public class RibbonPage : Component
    {
        public RibbonPage() { Groups = new RibbonPageGroupCollection { Page = this }; }

        public RibbonPageGroupCollection Groups { get; }
        public string Name { get; set; }
        [Localizable(true)]
        public string Text { get; set; }
        internal RibbonControl Ribbon { get; set; }

        internal void Changed() => Ribbon?.Rebuild();
    }

    public class RibbonPageCollection : CollectionBase
    {
        internal RibbonControl Ribbon;
        public RibbonPage this[int index] => (RibbonPage)List[index];
        public int Add(RibbonPage p) => List.Add(p);
        public void AddRange(RibbonPage[] pages) { foreach (RibbonPage p in pages) Add(p); }
        protected override void OnInsertComplete(int index, object value) { ((RibbonPage)value).Ribbon = Ribbon; Ribbon?.Rebuild(); }
    }

    public class RibbonBarItems : CollectionBase
    {
        internal RibbonControl Ribbon;
        public BarItem this[int index] => (BarItem)List[index];
        public int Add(BarItem item) => List.Add(item);
        public void AddRange(BarItem[] items) { foreach (BarItem i in items) Add(i); }
        protected override void OnInsertComplete(int index, object value) { if (Ribbon != null) ((BarItem)value).Manager = Ribbon.Manager; }
    }

    public class RibbonControl : Control, ISupportInitialize
    {
        readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(16, 16) };
        RibbonPage selectedPage;
        int initCount;

        public RibbonControl()
        {
            Manager = new BarManager { Form = this };
            Items = new RibbonBarItems { Ribbon = this };
            Pages = new RibbonPageCollection { Ribbon = this };
            Controls.Add(strip);
            Dock = DockStyle.Top;
            strip.SizeChanged += (s, e) => Height = strip.PreferredSize.Height;
            Height = strip.PreferredSize.Height;
        }

        public BarManager Manager { get; }
        public RibbonBarItems Items { get; }
        public RibbonPageCollection Pages { get; }
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public bool AllowMinimizeRibbon { get; set; } = true;
        public Image ApplicationIcon { get; set; }
        public int MaxItemId { get; set; }
        public bool ShowCategoryInCaption { get; set; } = true;
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; } = true;
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        public RibbonPage SelectedPage
        {
            get => selectedPage ?? (Pages.Count > 0 ? Pages[0] : null);
            set { selectedPage = value; Rebuild(); }
        }

        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0 && --initCount == 0) Rebuild(); }

        // One ToolStrip: the selected page's visible groups, a separator between groups.
        internal void Rebuild()
        {
            if (initCount > 0) return;
            var links = new LinksInfo();
            RibbonPage page = SelectedPage;
            if (page != null)
                foreach (RibbonPageGroup g in page.Groups)
                {
                    if (!g.Visible) continue;
                    bool first = true;
                    foreach (BarItem item in g.ItemLinks)
                    {
                        if (item.Manager == null) item.Manager = Manager;
                        links.Add(new LinkPersistInfo(BarLinkUserDefines.PaintStyle, item, null, first && links.Count > 0, true, true, 0, null, BarItemPaintStyle.CaptionGlyph, null, null));
                        first = false;
                    }
                }
            BarStripBuilder.Fill(strip.Items, links, StripKind.Tool, Manager);
        }
    }
}

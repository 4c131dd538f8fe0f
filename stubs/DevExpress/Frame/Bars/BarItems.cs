// Stand-in for DevExpress XtraBars (not served): bar items that become WinForms ToolStrip items (menu, toolbar, status bar, popup menu).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8, KeyTip = 16, DropDownKeyTip = 32 }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemEventFireMode { Default, Immediate, Postponed }
    public enum BarStaticItemSize { None, Content, Spring }

    // Where a bar item's ToolStrip item lives.
    internal enum StripKind { Menu, DropDown, Tool, Status }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, object link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public object Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarShortcut
    {
        public BarShortcut() : this(Keys.None) { }
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
        public bool IsExist => Key != Keys.None;
        public static BarShortcut Empty => new BarShortcut();
        public override string ToString() => IsExist ? new KeysConverter().ConvertToString(Key) : "";
    }

    public class BarItem : Component
    {
        string caption = "";
        bool enabled = true;
        BarItemVisibility visibility;
        Image glyph;
        int imageIndex = -1;
        BarShortcut itemShortcut = BarShortcut.Empty;
        internal readonly List<ToolStripItem> Links = new List<ToolStripItem>();

        public event ItemClickEventHandler ItemClick;

        public BarManager Manager { get; internal set; }
        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public Image LargeGlyph { get; set; }
        public string ShortcutKeyDisplayString { get; set; }

        [Localizable(true)]
        public string Caption { get => caption; set { caption = value ?? ""; UpdateLinks(); } }
        public bool Enabled { get => enabled; set { enabled = value; UpdateLinks(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; UpdateLinks(); } }
        public Image Glyph { get => glyph; set { glyph = value; UpdateLinks(); } }
        public int ImageIndex { get => imageIndex; set { imageIndex = value; UpdateLinks(); } }
        public BarShortcut ItemShortcut { get => itemShortcut; set { itemShortcut = value ?? BarShortcut.Empty; UpdateLinks(); } }

        internal bool IsVisible => visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;

        internal Image GetImage()
        {
            Image img = glyph ?? (imageIndex >= 0 && Manager?.Images != null ? ImageCollection.GetImage(Manager.Images, imageIndex) : null);
            return img == null || IsBlank(img) ? null : img;
        }

        static readonly Dictionary<Image, bool> blank = new Dictionary<Image, bool>();

        // A picture with nothing drawn in it (a placeholder) counts as none, so the caption shows.
        static bool IsBlank(Image img)
        {
            if (blank.TryGetValue(img, out bool b)) return b;
            b = true;
            if (img is Bitmap bmp && bmp.Width * bmp.Height <= 64 * 64)
            {
                Color first = bmp.GetPixel(0, 0);
                for (int y = 0; y < bmp.Height && b; y++)
                    for (int x = 0; x < bmp.Width && b; x++)
                        if (bmp.GetPixel(x, y) != first) b = false;
            }
            else b = false;
            return blank[img] = b;
        }

        public void PerformClick() => OnClick(null);

        protected internal virtual void OnClick(object link)
        {
            if (!enabled) return;
            var e = new ItemClickEventArgs(this, link);
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
        }

        // Builds the ToolStrip item(s) that show this item in a strip of the given kind.
        internal virtual IEnumerable<ToolStripItem> CreateLinks(StripKind kind, LinkPersistInfo info)
        {
            ToolStripItem t = kind == StripKind.Menu || kind == StripKind.DropDown ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            t.Click += (s, e) => OnClick(s);
            Register(t, kind, info);
            yield return t;
        }

        internal void Register(ToolStripItem t, StripKind kind, LinkPersistInfo info)
        {
            t.Tag = new LinkInfo(this, kind, info);
            Links.Add(t);
            t.Disposed += (s, e) => Links.Remove(t);
            UpdateLink(t);
        }

        internal sealed class LinkInfo
        {
            public LinkInfo(BarItem item, StripKind kind, LinkPersistInfo info) { Item = item; Kind = kind; Info = info; }
            public readonly BarItem Item;
            public readonly StripKind Kind;
            public readonly LinkPersistInfo Info;
        }

        protected internal void UpdateLinks()
        {
            // The program's device thread sets captions and states from its own thread, from the form's
            // constructor on. Under Mono a strip changed there races the UI thread (and GDI+): the links
            // change on the form's thread, at once if the form has its window, else when it gets it.
            Control form = Manager?.Form;
            if (form != null && System.Threading.Thread.CurrentThread != Manager.Thread)
            {
                if (form.IsHandleCreated)
                    form.BeginInvoke(new MethodInvoker(UpdateLinks));
                return;
            }
            foreach (ToolStripItem t in Links.ToArray()) UpdateLink(t);
        }

        internal virtual void UpdateLink(ToolStripItem t)
        {
            var li = (LinkInfo)t.Tag;
            string text = li.Info != null && !string.IsNullOrEmpty(li.Info.UserCaption) ? li.Info.UserCaption : caption;
            Image img = GetImage();
            t.Text = text;
            t.Enabled = enabled;
            t.Visible = IsVisible && (li.Info == null || li.Info.Visible);
            t.ToolTipText = text;
            t.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            if (!(t is ToolStripControlHost)) t.Image = img;
            if (li.Kind == StripKind.Tool && !(t is ToolStripControlHost) && !(t is ToolStripLabel))
            {
                BarItemPaintStyle ps = li.Info != null && (li.Info.UserDefine & BarLinkUserDefines.PaintStyle) != 0 ? li.Info.UserPaintStyle : PaintStyle;
                t.DisplayStyle = img == null ? ToolStripItemDisplayStyle.Text
                    : ps == BarItemPaintStyle.CaptionGlyph ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            }
            // The manager's key filter runs shortcuts; the menu only shows them.
            if (t is ToolStripMenuItem mi)
            {
                mi.ShortcutKeyDisplayString = ShortcutKeyDisplayString ?? itemShortcut.ToString();
                mi.ShowShortcutKeys = itemShortcut.IsExist || !string.IsNullOrEmpty(ShortcutKeyDisplayString);
            }
        }
    }

    public class BarButtonItem : BarItem
    {
        bool down;
        BarButtonStyle buttonStyle;

        public BarButtonStyle ButtonStyle { get => buttonStyle; set { buttonStyle = value; UpdateLinks(); } }
        public int GroupIndex { get; set; }

        public bool Down
        {
            get => down;
            set
            {
                if (down == value) return;
                down = value;
                if (down && GroupIndex != 0 && Manager != null)
                    foreach (BarItem i in Manager.Items)
                        if (i != this && i is BarButtonItem b && b.GroupIndex == GroupIndex) b.Down = false;
                UpdateLinks();
            }
        }

        bool IsCheck => buttonStyle == BarButtonStyle.Check || buttonStyle == BarButtonStyle.CheckDropDown;

        protected internal override void OnClick(object link)
        {
            if (!Enabled) return;
            // In a group the pressed button stays down.
            if (IsCheck) Down = GroupIndex != 0 && down || !down;
            base.OnClick(link);
        }

        internal override void UpdateLink(ToolStripItem t)
        {
            base.UpdateLink(t);
            if (t is ToolStripButton b) b.Checked = IsCheck && down;
            else if (t is ToolStripMenuItem m) m.Checked = IsCheck && down;
        }
    }

    public class BarCustomContainerItem : BarItem
    {
        public BarCustomContainerItem() { LinksPersistInfo = new LinksInfo(); }

        public LinksInfo LinksPersistInfo { get; }

        internal override IEnumerable<ToolStripItem> CreateLinks(StripKind kind, LinkPersistInfo info)
        {
            ToolStripDropDownItem t = kind == StripKind.Menu || kind == StripKind.DropDown ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            BarStripBuilder.Fill(t.DropDownItems, LinksPersistInfo, StripKind.DropDown, Manager);
            t.DropDownOpening += (s, e) => BarStripBuilder.RefreshDynamic(t.DropDownItems);
            t.Click += (s, e) => OnClick(s);
            Register(t, kind, info);
            yield return t;
        }
    }

    public class BarSubItem : BarCustomContainerItem { }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
        public XtraEditors.Controls.BorderStyles Border { get; set; }
        public int LeftIndent { get; set; }
        public int Width { get; set; }

        internal override IEnumerable<ToolStripItem> CreateLinks(StripKind kind, LinkPersistInfo info)
        {
            ToolStripItem t = kind == StripKind.Status ? new ToolStripStatusLabel { Spring = AutoSize == BarStaticItemSize.Spring }
                : kind == StripKind.Tool ? new ToolStripLabel() : (ToolStripItem)new ToolStripMenuItem();
            if (Width > 0 && AutoSize == BarStaticItemSize.None) { t.AutoSize = false; t.Width = Width; }
            t.TextAlign = TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter
                : TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            t.Click += (s, e) => OnClick(s);
            Register(t, kind, info);
            yield return t;
        }
    }

    // An editor from a repository item, hosted in a bar; EditValue goes both ways.
    public class BarEditItem : BarItem
    {
        RepositoryItem edit;
        object editValue;
        bool syncing;
        readonly List<BaseEdit> editors = new List<BaseEdit>();

        public event EventHandler EditValueChanged;

        public RepositoryItem Edit { get => edit; set { edit = value; UpdateLinks(); } }
        public int Width { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public BarItemEventFireMode ItemClickFireMode { get; set; }

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value) && editValue?.GetType() == value?.GetType()) return;
                editValue = value;
                syncing = true;
                try { foreach (BaseEdit e in editors.ToArray()) e.EditValue = value; }
                finally { syncing = false; }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override IEnumerable<ToolStripItem> CreateLinks(StripKind kind, LinkPersistInfo info)
        {
            var caption = new ToolStripLabel();
            caption.Click += (s, e) => OnClick(s);
            Register(caption, kind, info);
            yield return caption;

            BaseEdit editor = (edit ?? new RepositoryItemTextEdit()).CreateEditor();
            editor.EditValue = editValue;
            editor.EditValueChanged += (s, e) => { if (!syncing) EditValue = editor.EditValue; };
            editor.Click += (s, e) => OnClick(editor);
            int width = info != null && (info.UserDefine & BarLinkUserDefines.Width) != 0 && info.UserWidth > 0 ? info.UserWidth : Width > 0 ? Width : 100;
            editor.Size = new Size(width, editor is MarqueeProgressBarControl ? 16 : 20);
            editors.Add(editor);
            var host = new ToolStripControlHost(editor) { AutoSize = false, Size = editor.Size };
            host.Disposed += (s, e) => editors.Remove(editor);
            Register(host, kind, info);
            yield return host;
        }

        internal override void UpdateLink(ToolStripItem t)
        {
            base.UpdateLink(t);
            if (t is ToolStripLabel)
            {
                bool showCaption = PaintStyle != BarItemPaintStyle.Standard || GetImage() == null;
                t.Visible = t.Visible && showCaption && !string.IsNullOrEmpty(t.Text);
                t.DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
        }
    }

    // Lists the MDI children of the manager's form inside the menu that holds it.
    public class BarMdiChildrenListItem : BarItem
    {
        internal override IEnumerable<ToolStripItem> CreateLinks(StripKind kind, LinkPersistInfo info)
        {
            var marker = new ToolStripSeparator();
            Register(marker, kind, info);
            yield return marker;
        }

        internal override void UpdateLink(ToolStripItem t)
        {
            t.Visible = false;
        }

        readonly Dictionary<ToolStripItem, List<ToolStripItem>> shown = new Dictionary<ToolStripItem, List<ToolStripItem>>();

        // Called when the owning drop-down opens: puts one item per MDI child after the marker.
        internal void FillChildren(ToolStripItemCollection items, ToolStripItem marker)
        {
            if (shown.TryGetValue(marker, out List<ToolStripItem> old))
                foreach (ToolStripItem o in old) { items.Remove(o); o.Dispose(); }
            if (old == null) marker.Disposed += (s, e) => shown.Remove(marker);
            var added = new List<ToolStripItem>();
            shown[marker] = added;
            Form parent = Manager?.Form as Form ?? marker.Owner?.FindForm();
            if (parent != null && parent.MdiParent != null) parent = parent.MdiParent;
            if (parent == null || !parent.IsMdiContainer || !IsVisible) return;
            int index = items.IndexOf(marker) + 1;
            int n = 1;
            foreach (Form child in parent.MdiChildren)
            {
                if (!child.Visible) continue;
                Form target = child;
                var mi = new ToolStripMenuItem((n <= 9 ? "&" + n + " " : "") + child.Text) { Checked = child == parent.ActiveMdiChild };
                mi.Click += (s, e) => { target.Activate(); OnClick(s); };
                items.Insert(index++, mi);
                added.Add(mi);
                n++;
            }
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; Visible = true; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width)
            : this(item, beginGroup)
        {
            UserDefine = userDefine; UserCaption = caption; Visible = visible; MostRecentlyUsed = mostRecentlyUsed; UserWidth = width;
        }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed,
            int width, Image glyph, BarItemPaintStyle paintStyle, string keyTip, string dropDownKeyTip)
            : this(userDefine, item, caption, beginGroup, visible, mostRecentlyUsed, width)
        {
            UserGlyph = glyph; UserPaintStyle = paintStyle; KeyTip = keyTip; DropDownKeyTip = dropDownKeyTip;
        }

        public BarItem Item { get; set; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; }
        public bool MostRecentlyUsed { get; set; } = true;
        public BarLinkUserDefines UserDefine { get; set; }
        public string UserCaption { get; set; }
        public int UserWidth { get; set; }
        public Image UserGlyph { get; set; }
        public BarItemPaintStyle UserPaintStyle { get; set; }
        public string KeyTip { get; set; }
        public string DropDownKeyTip { get; set; }
    }

    public class LinksInfo : CollectionBase
    {
        public LinkPersistInfo this[int index] => (LinkPersistInfo)List[index];
        public int Add(LinkPersistInfo info) => List.Add(info);
        public void AddRange(LinkPersistInfo[] infos) { foreach (LinkPersistInfo i in infos) List.Add(i); }
    }

    public class BarItems : CollectionBase
    {
        readonly BarManager manager;
        internal BarItems(BarManager manager) { this.manager = manager; }
        public BarItem this[int index] => (BarItem)List[index];
        public int Add(BarItem item) => List.Contains(item) ? List.IndexOf(item) : List.Add(item);
        public void AddRange(BarItem[] items) { foreach (BarItem i in items) Add(i); }
        protected override void OnInsertComplete(int index, object value) { if (manager != null) ((BarItem)value).Manager = manager; }
    }

    internal static class BarStripBuilder
    {
        // Rebuilds a strip's items from links (a separator before each group start).
        internal static void Fill(ToolStripItemCollection items, LinksInfo links, StripKind kind, BarManager manager)
        {
            foreach (ToolStripItem old in new ArrayList(items)) { items.Remove((ToolStripItem)old); old.Dispose(); }
            bool rightStarted = false;
            foreach (LinkPersistInfo info in links)
            {
                BarItem item = info.Item;
                if (item == null) continue;
                if (item.Manager == null && manager != null) manager.Items.Add(item);
                if (info.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                if (kind == StripKind.Status && !rightStarted && item.Alignment == BarItemLinkAlignment.Right)
                {
                    rightStarted = true;
                    items.Add(new ToolStripStatusLabel { Spring = true });
                }
                foreach (ToolStripItem t in item.CreateLinks(kind, info)) items.Add(t);
            }
            RefreshDynamic(items);
        }

        // MDI window lists fill in after their marker.
        internal static void RefreshDynamic(ToolStripItemCollection items)
        {
            foreach (ToolStripItem t in new ArrayList(items))
                if (t.Tag is BarItem.LinkInfo li && li.Item is BarMdiChildrenListItem mdi) mdi.FillChildren(items, t);
        }
    }
}

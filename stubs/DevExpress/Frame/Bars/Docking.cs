// Stand-in for DevExpress XtraBars Docking (not served): a dock panel is a plain panel docked to a side of its form, resizable at its inner edge.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class SizingEventArgs : EventArgs
    {
        public SizingEventArgs(DockPanel panel, Size newSize) { Panel = panel; NewSize = newSize; }
        public DockPanel Panel { get; }
        public Size NewSize { get; }
        public bool Cancel { get; set; }
    }
    public delegate void SizingEventHandler(object sender, SizingEventArgs e);

    public class DockPanelOptions
    {
        public bool AllowDockFill { get; set; } = true;
        public bool AllowDockLeft { get; set; } = true;
        public bool AllowFloating { get; set; } = true;
        public bool FloatOnDblClick { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
    }

    public class ControlContainer : Control
    {
        public ControlContainer() { Dock = System.Windows.Forms.DockStyle.Fill; }
    }

    public class AutoHideContainer : Control { }

    public class AutoHideContainerCollection : CollectionBase
    {
        public AutoHideContainer this[int index] => (AutoHideContainer)List[index];
        public int Add(AutoHideContainer c) => List.Add(c);
        public void AddRange(AutoHideContainer[] containers) { foreach (AutoHideContainer c in containers) Add(c); }
    }

    public class DockPanel : Control
    {
        const int GripSize = 4;
        readonly Label caption = new Label { Dock = System.Windows.Forms.DockStyle.Top, Height = 18, TextAlign = ContentAlignment.MiddleLeft,
            BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
        readonly Control grip = new Control { Width = GripSize, Height = GripSize, Visible = false };
        DockingStyle dock = DockingStyle.Float;
        DockVisibility visibility = DockVisibility.Visible;
        Size originalSize = new Size(200, 200);
        int dragStart = -1, sizeAtDragStart;

        public DockPanel()
        {
            Controls.Add(caption);
            Controls.Add(grip);
            grip.MouseDown += Grip_MouseDown;
            grip.MouseMove += Grip_MouseMove;
            grip.MouseUp += (s, e) => { dragStart = -1; grip.Capture = false; };
        }

        public DockManager DockManager { get; internal set; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public Guid ID { get; set; } = Guid.NewGuid();
        public DockingStyle SavedDock { get; set; }
        public int SavedIndex { get; set; }

        public new DockingStyle Dock { get => dock; set { dock = value; ApplyDock(); } }
        public Size OriginalSize { get => originalSize; set { originalSize = value; ApplyDock(); } }
        public DockVisibility Visibility { get => visibility; set { visibility = value; Host.Visible = value != DockVisibility.Hidden; } }

        Control Host => Parent is AutoHideContainer c ? (Control)c : this;
        bool Vertical => dock == DockingStyle.Left || dock == DockingStyle.Right;

        protected override void OnParentChanged(EventArgs e) { base.OnParentChanged(e); ApplyDock(); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); caption.Text = Text; }

        // The caption and the grip dock before the content, so the content fills what is left.
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == caption || e.Control == grip) return;
            caption.SendToBack();
            grip.SendToBack();
        }

        void ApplyDock()
        {
            System.Windows.Forms.DockStyle side = dock == DockingStyle.Left ? System.Windows.Forms.DockStyle.Left
                : dock == DockingStyle.Right ? System.Windows.Forms.DockStyle.Right : dock == DockingStyle.Top ? System.Windows.Forms.DockStyle.Top
                : dock == DockingStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : dock == DockingStyle.Fill ? System.Windows.Forms.DockStyle.Fill
                : System.Windows.Forms.DockStyle.None;
            // The grip sits on the inner edge (towards the form's middle).
            grip.Visible = side != System.Windows.Forms.DockStyle.Fill && side != System.Windows.Forms.DockStyle.None;
            grip.Dock = dock == DockingStyle.Right ? System.Windows.Forms.DockStyle.Left : dock == DockingStyle.Left ? System.Windows.Forms.DockStyle.Right
                : dock == DockingStyle.Top ? System.Windows.Forms.DockStyle.Bottom : System.Windows.Forms.DockStyle.Top;
            grip.Cursor = Vertical ? Cursors.VSplit : Cursors.HSplit;
            Control host = Host;
            if (host != this) base.Dock = System.Windows.Forms.DockStyle.Fill;
            host.Dock = side;
            if (Vertical) host.Width = originalSize.Width; else if (side != System.Windows.Forms.DockStyle.Fill) host.Height = originalSize.Height;
        }

        void Grip_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            Point screen = grip.PointToScreen(e.Location);
            dragStart = Vertical ? screen.X : screen.Y;
            sizeAtDragStart = Vertical ? Host.Width : Host.Height;
            grip.Capture = true;
        }

        void Grip_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragStart < 0) return;
            Point screen = grip.PointToScreen(e.Location);
            int delta = (Vertical ? screen.X : screen.Y) - dragStart;
            if (dock == DockingStyle.Right || dock == DockingStyle.Bottom) delta = -delta;
            int size = Math.Max(caption.Height, sizeAtDragStart + delta);
            Size newSize = Vertical ? new Size(size, Host.Height) : new Size(Host.Width, size);
            var args = new SizingEventArgs(this, newSize);
            DockManager?.RaiseSizing(args);
            if (args.Cancel) return;
            if (Vertical) Host.Width = size; else Host.Height = size;
            originalSize = newSize;
        }
    }

    public class DockManager : Component, ISupportInitialize
    {
        ContainerControl form;

        public DockManager(IContainer container) { container?.Add(this); }

        public event SizingEventHandler Sizing;

        public AutoHideContainerCollection AutoHideContainers { get; } = new AutoHideContainerCollection();
        public StringCollection TopZIndexControls { get; } = new StringCollection();
        public BarAndDockingController Controller { get; set; }

        public ContainerControl Form { get => form; set => form = value; }

        DockPanel[] Panels
        {
            get
            {
                var list = new System.Collections.Generic.List<DockPanel>();
                if (form != null) Collect(form, list);
                return list.ToArray();
            }
        }

        static void Collect(Control parent, System.Collections.Generic.List<DockPanel> list)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is DockPanel p) list.Add(p);
                else if (c is AutoHideContainer) Collect(c, list);
            }
        }

        internal void RaiseSizing(SizingEventArgs e) => Sizing?.Invoke(this, e);

        public void BeginInit() { }
        public void EndInit() { foreach (DockPanel p in Panels) p.DockManager = this; }
    }
}

// Stand-in for DevExpress XtraEditors (not served): labels, buttons, panels, split container and scrollable/popup containers on plain Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class LabelControl : BaseStyleControl
    {
        public LabelControl()
        {
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            TabStop = false;
            AutoSize = true;
            Appearance.Changed += (s, e) => { FitToText(); Invalidate(); };
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool AutoSize { get => base.AutoSize; set { base.AutoSize = value; FitToText(); } }
        public ImageAlignToText ImageAlignToText { get; set; }
        public bool AllowHtmlString { get; set; }

        Font TextFont => Appearance.Options.UseFont ? Appearance.Font : Font;
        Color TextColor => Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty ? Appearance.ForeColor : ForeColor;

        public override Size GetPreferredSize(Size proposedSize)
        {
            // Wrapped or docked labels keep the size they are given.
            if (IsDisposed || Disposing || Dock != DockStyle.None || Appearance.TextOptions.WordWrap == WordWrap.Wrap) return Size;
            Size s;
            try { s = TextRenderer.MeasureText(string.IsNullOrEmpty(DrawnText) ? " " : DrawnText, TextFont); }
            catch (ArgumentException) { return Size; }
            if (Appearance.Image != null) s = new Size(s.Width + Appearance.Image.Width + 3, Math.Max(s.Height, Appearance.Image.Height));
            return s;
        }

        void FitToText() { if (AutoSize) Size = GetPreferredSize(Size.Empty); }

        string DrawnText => AllowHtmlString ? System.Text.RegularExpressions.Regex.Replace((Text ?? "").Replace("<br>", "\n"), "<[^>]*>", "") : Text;

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitToText(); Invalidate(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); FitToText(); }
        protected override void OnParentChanged(EventArgs e) { base.OnParentChanged(e); FitToText(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty) Appearance.FillRectangle(e.Graphics, ClientRectangle);
            Rectangle r = ClientRectangle;
            Image img = Appearance.Image;
            if (img != null)
            {
                e.Graphics.DrawImage(img, r.X, r.Y + (r.Height - img.Height) / 2, img.Width, img.Height);
                r = new Rectangle(r.X + img.Width + 3, r.Y, Math.Max(0, r.Width - img.Width - 3), r.Height);
            }
            TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix;
            switch (Appearance.TextOptions.HAlignment)
            {
                case HorzAlignment.Center: flags |= TextFormatFlags.HorizontalCenter; break;
                case HorzAlignment.Far: flags |= TextFormatFlags.Right; break;
            }
            if (Appearance.TextOptions.VAlignment == VertAlignment.Center) flags |= TextFormatFlags.VerticalCenter;
            else if (Appearance.TextOptions.VAlignment == VertAlignment.Bottom) flags |= TextFormatFlags.Bottom;
            TextRenderer.DrawText(e.Graphics, DrawnText, TextFont, r, Enabled ? TextColor : SystemColors.GrayText, flags);
        }
    }

    public class BaseButton : BaseStyleControl
    {
        readonly Button button = new Button { Dock = DockStyle.Fill, UseVisualStyleBackColor = true };

        public BaseButton()
        {
            Controls.Add(button);
            button.Click += (s, e) => OnClick(e);
            button.KeyDown += (s, e) => OnKeyDown(e);
            button.KeyUp += (s, e) => OnKeyUp(e);
            button.KeyPress += (s, e) => OnKeyPress(e);
            button.MouseDown += (s, e) => OnMouseDown(e);
            button.MouseUp += (s, e) => OnMouseUp(e);
        }

        protected Button InnerButton => button;
        protected override Size DefaultSize => new Size(75, 23);

        public override string Text { get => button == null ? base.Text : button.Text; set { base.Text = value; if (button != null) button.Text = value; } }
        public Image Image { get => button.Image; set { button.Image = value; button.TextImageRelation = value == null ? TextImageRelation.Overlay : TextImageRelation.ImageBeforeText; } }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (button.CanFocus) button.Focus(); }
        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); button.BackColor = BackColor; }
    }

    public class SimpleButton : BaseButton, IButtonControl
    {
        static readonly System.Reflection.FieldInfo formResult = typeof(Form).GetField("dialog_result", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        public DialogResult DialogResult { get; set; }

        public void NotifyDefault(bool value) => ((IButtonControl)InnerButton).NotifyDefault(value);

        public void PerformClick()
        {
            if (CanSelect || (Enabled && Visible)) OnClick(EventArgs.Empty);
        }

        protected override void OnClick(EventArgs e)
        {
            Form form = FindForm();
            // As on .NET, the form holds the button's result while Click runs (a handler sets None to keep it open) and closes
            // with what it holds after; Mono closes a modal form as soon as DialogResult is set, so Mono's field is set first.
            if (form != null && DialogResult != DialogResult.None) formResult.SetValue(form, DialogResult);
            base.OnClick(e);
            if (form != null && form.DialogResult != DialogResult.None) form.DialogResult = form.DialogResult;
        }
    }

    public class DropDownButton : SimpleButton
    {
        public bool ShowArrowButton { get; set; } = true;
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        BorderStyles borderStyle = BorderStyles.Default;

        public PanelControl()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            Appearance.Changed += (s, e) => { if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor; };
        }

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; Invalidate(); }
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderStyle != BorderStyles.NoBorder)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }

    public class GroupControl : PanelControl
    {
        public GroupControl() { Padding = new Padding(2, 20, 2, 2); }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var cap = new Rectangle(0, 0, Width, 19);
            using (var b = new SolidBrush(SystemColors.ControlLight)) e.Graphics.FillRectangle(b, cap);
            TextRenderer.DrawText(e.Graphics, Text, new Font(Font, FontStyle.Bold), new Rectangle(4, 0, Width - 8, 19), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public class SplitGroupPanel : PanelControl
    {
        public SplitGroupPanel() { BorderStyle = BorderStyles.NoBorder; }
        public int MinSize { get; set; }
    }

    public class SplitContainerControl : BaseControl, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() => ArrangePanels();

        readonly Splitter splitter = new Splitter();
        bool horizontal = true;
        int splitterPosition = 100;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Name = "Panel1" };
            Panel2 = new SplitGroupPanel { Name = "Panel2" };
            Controls.Add(Panel2);
            Controls.Add(splitter);
            Controls.Add(Panel1);
            Panel1.VisibleChanged += (s, e) => ArrangePanels();
            Panel2.VisibleChanged += (s, e) => ArrangePanels();
            splitter.SplitterMoved += (s, e) => splitterPosition = horizontal ? Panel1.Width : Panel1.Height;
            ArrangePanels();
        }

        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }

        public int SplitterPosition
        {
            get => splitterPosition;
            set { splitterPosition = Math.Max(0, value); ArrangePanels(); }
        }

        // Panel1 docks to the left (top) at SplitterPosition, Panel2 fills the rest; a hidden panel gives the other all the room.
        void ArrangePanels()
        {
            if (Panel1 == null || Panel2 == null) return;
            SuspendLayout();
            bool both = Panel1.Visible && Panel2.Visible;
            splitter.Visible = both;
            splitter.Dock = horizontal ? DockStyle.Left : DockStyle.Top;
            if (both)
            {
                Panel1.Dock = horizontal ? DockStyle.Left : DockStyle.Top;
                if (horizontal) Panel1.Width = splitterPosition; else Panel1.Height = splitterPosition;
                Panel2.Dock = DockStyle.Fill;
            }
            else
            {
                Panel1.Dock = DockStyle.Fill;
                Panel2.Dock = DockStyle.Fill;
            }
            ResumeLayout(true);
        }
    }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl() { AutoScroll = true; }
    }

    // Content shown in a PopupContainerEdit's drop-down; hidden where the designer places it.
    public class PopupContainerControl : PanelControl
    {
        public PopupContainerControl() { Visible = false; }
    }
}

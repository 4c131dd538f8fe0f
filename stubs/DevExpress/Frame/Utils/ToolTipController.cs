// Stand-in for DevExpress Utils (not served): tooltip controller on a WinForms ToolTip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }
    public enum ToolTipType { Default, Standard, SuperTip }

    public class SuperToolTip
    {
    }

    public class ToolTipControlInfo
    {
        // obj identifies the hovered element (grid cell, tree cell...); only equality matters.
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object selectedObject, ToolTipControlInfo info, Point controlMousePosition)
        {
            SelectedControl = control; SelectedObject = selectedObject; Info = info; ControlMousePosition = controlMousePosition;
        }
        public Control SelectedControl { get; }
        public object SelectedObject { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipController : Component
    {
        readonly ToolTip toolTip = new ToolTip();
        readonly Dictionary<Control, string> titles = new Dictionary<Control, string>();
        readonly Dictionary<Control, string> texts = new Dictionary<Control, string>();
        readonly HashSet<Control> clients = new HashSet<Control>();
        object shownObject;
        string shownText;
        Control shownControl;

        public ToolTipController(IContainer container) { container?.Add(this); }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public int AutoPopDelay { get => toolTip.AutoPopDelay; set => toolTip.AutoPopDelay = value; }
        public ToolTipType ToolTipType { get; set; }

        public void SetToolTip(Control control, string text) { texts[control] = text; AddClientControl(control); }
        public void SetTitle(Control control, string title) { titles[control] = title; AddClientControl(control); }
        public void SetToolTipIconType(Control control, ToolTipIconType type) { }
        public void SetAllowHtmlText(Control control, DefaultBoolean allow) { }

        // A control (editor, grid, tree list) whose mouse moves ask this controller for a tooltip.
        public void AddClientControl(Control control)
        {
            if (control == null || !clients.Add(control)) return;
            control.MouseMove += Client_MouseMove;
            control.MouseLeave += Client_MouseLeave;
        }

        public void RemoveClientControl(Control control)
        {
            if (!clients.Remove(control)) return;
            control.MouseMove -= Client_MouseMove;
            control.MouseLeave -= Client_MouseLeave;
        }

        void HideHint()
        {
            if (shownControl != null) toolTip.Hide(shownControl);
            shownControl = null; shownObject = null; shownText = null;
        }

        void Client_MouseLeave(object sender, EventArgs e) => HideHint();

        void Client_MouseMove(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            texts.TryGetValue(control, out string text);
            ToolTipControlInfo info = null;
            if (GetActiveObjectInfo != null)
            {
                var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, null, null, e.Location);
                GetActiveObjectInfo(this, args);
                info = args.Info;
            }
            if (info == null && !string.IsNullOrEmpty(text)) info = new ToolTipControlInfo(control, text);
            if (info == null || string.IsNullOrEmpty(info.Text)) { HideHint(); return; }
            if (shownControl == control && (Equals(shownObject, info.Object) || shownText == info.Text)) return;
            titles.TryGetValue(control, out string title);
            toolTip.ToolTipTitle = info.Title ?? title ?? "";
            shownControl = control;
            shownObject = info.Object; shownText = info.Text;
            toolTip.Show(info.Text, control, e.X + 12, e.Y + 18, AutoPopDelay > 0 ? AutoPopDelay : 5000);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}

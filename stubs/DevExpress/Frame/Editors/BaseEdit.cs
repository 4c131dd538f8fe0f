// Stand-in for DevExpress XtraEditors (not served): the editor base with EditValue and its change events (WinForms binding finds "EditValueChanged").
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseControl : Control
    {
    }

    public class BaseStyleControl : BaseControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }
    }

    public class BaseEdit : BaseControl
    {
        readonly RepositoryItem properties;
        object editValue, oldEditValue;
        bool isModified;

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
            SetStyle(ControlStyles.Selectable, true);
            // Tab goes straight to the inner control.
            TabStop = false;
            // Mono's binding formats a null into DBNull and hands it back as DBNull, which a property of a class type refuses:
            // the binding then cancels validation and the focus can leave the editor no more. .NET hands back null there.
            DataBindings.CollectionChanged += (s, e) =>
            {
                if (e.Action == CollectionChangeAction.Add && e.Element is Binding b)
                    b.Parse += (o, c) => { if (c.Value is DBNull && !c.DesiredType.IsValueType) c.Value = null; };
            };
        }

        protected virtual RepositoryItem CreateRepositoryItem() => new RepositoryItem();
        protected override Size DefaultSize => new Size(100, 20);

        public RepositoryItem Properties => properties;

        [Bindable(true)]
        public virtual object EditValue
        {
            get => editValue;
            set => SetEditValue(value, true);
        }

        public object OldEditValue => oldEditValue;
        public bool IsModified { get => isModified; set => isModified = value; }
        public bool EnterMoveNextControl { get; set; }
        public object MenuManager { get; set; }
        public bool InplaceMode { get; set; }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Modified;

        protected static bool ValuesEqual(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            return Equals(a, b);
        }

        // Sets the value; returns false when an EditValueChanging handler cancelled it.
        protected bool SetEditValue(object value, bool updateDisplay)
        {
            if (ValuesEqual(editValue, value) && (editValue == null) == (value == null))
            {
                if (updateDisplay) UpdateDisplayText();
                return true;
            }
            var args = new ChangingEventArgs(editValue, value);
            if (!properties.IsLoading) OnEditValueChanging(args);
            if (args.Cancel)
            {
                UpdateDisplayText();
                return false;
            }
            oldEditValue = editValue;
            editValue = args.NewValue;
            if (updateDisplay || !Equals(args.NewValue, value)) UpdateDisplayText();
            OnEditValueChanged();
            return true;
        }

        // A change typed or picked by the user (not set from code).
        protected bool SetEditValueByUser(object value, bool updateDisplay)
        {
            if (properties.ReadOnly) { UpdateDisplayText(); return false; }
            if (!SetEditValue(value, updateDisplay)) return false;
            if (!isModified)
            {
                isModified = true;
                OnModified();
            }
            return true;
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            EditValueChanging?.Invoke(this, e);
            properties.RaiseEditValueChanging(this, e);
        }

        protected virtual void OnEditValueChanged() => EditValueChanged?.Invoke(this, EventArgs.Empty);

        protected virtual void OnModified() => Modified?.Invoke(this, EventArgs.Empty);

        // Shows EditValue in the editor.
        protected virtual void UpdateDisplayText() => Invalidate();
        protected virtual void OnPropertiesChanged() => UpdateDisplayText();

        public virtual bool DoValidate()
        {
            var e = new CancelEventArgs();
            OnValidating(e);
            if (!e.Cancel) OnValidated(EventArgs.Empty);
            return !e.Cancel;
        }

        protected override void OnEnter(EventArgs e) { base.OnEnter(e); properties.RaiseEnter(this, e); }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled) properties.RaiseKeyDown(this, e);
            if (!e.Handled && e.KeyCode == Keys.Enter && EnterMoveNextControl && !e.Control && !e.Alt)
            {
                e.Handled = true;
                Control focused = this;
                for (Control inner = focused; inner != null; )
                {
                    focused = inner;
                    inner = null;
                    foreach (Control c in focused.Controls) if (c.ContainsFocus) inner = c;
                }
                (TopLevelControl ?? Parent)?.SelectNextControl(focused, !e.Shift, true, true, true);
            }
        }

        // Routes an inner control's keys, mouse clicks and focus to this editor's events.
        protected void HookInner(Control inner)
        {
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseDown += (s, e) => OnMouseDown(TranslateMouse(inner, e));
            inner.MouseUp += (s, e) => OnMouseUp(TranslateMouse(inner, e));
            inner.MouseMove += (s, e) => OnMouseMove(TranslateMouse(inner, e));
        }

        MouseEventArgs TranslateMouse(Control inner, MouseEventArgs e)
        {
            Point p = PointToClient(inner.PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) properties.Dispose();
            base.Dispose(disposing);
        }
    }
}

// Stand-in for DevExpress XtraEditors (not served): drop-down editors (combo, image combo, lookup, date, memo, container, checked combo) on a ToolStripDropDown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupBaseEdit : ButtonEdit
    {
        // Mono's Close leaves the keyboard with the closed drop-down (its message loop then uses it, disposed or not);
        // Escape on a closed drop-down only gives the keyboard back.
        class PopupDropDown : ToolStripDropDown { public void Release() => ProcessDialogKey(Keys.Escape); }

        PopupDropDown dropDown;
        Control popupContent;
        bool accepted;

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPopupBase();
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
        protected override bool ShowsDefaultPopupButton => true;

        public bool IsPopupOpen => dropDown != null && dropDown.Visible;

        // The control shown in the drop-down; built on each opening.
        protected virtual Control CreatePopupControl() => null;
        // The value the open drop-down holds.
        protected virtual object GetPopupValue() => EditValue;
        // Whether a click outside the drop-down keeps what was picked in it.
        protected virtual bool AcceptOnAutoClose => false;
        // Whether the drop-down's control outlives the drop-down (a control of the form).
        protected virtual bool KeepsPopupControl => false;

        public virtual void ShowPopup()
        {
            if (IsPopupOpen || !Enabled || Properties.ReadOnly) return;
            popupContent = CreatePopupControl();
            if (popupContent == null) return;
            accepted = false;
            var host = new ToolStripControlHost(popupContent) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty, Size = popupContent.Size };
            dropDown = new PopupDropDown { Padding = Padding.Empty, AutoSize = true };
            dropDown.Items.Add(host);
            PopupDropDown shown = dropDown;
            dropDown.Closed += (s, e) => { if (e.CloseReason != ToolStripDropDownCloseReason.CloseCalled && AcceptOnAutoClose) accepted = true; shown.Release(); OnDropDownClosed(shown); };
            dropDown.Show(this, new Point(0, Height));
            popupContent.Focus();
        }

        public void ClosePopup() => ClosePopup(true);

        protected void ClosePopup(bool accept)
        {
            if (dropDown == null) return;
            accepted = accept;
            dropDown.Close();
        }

        void OnDropDownClosed(ToolStripDropDown closed)
        {
            if (closed != dropDown) return;
            object value = accepted ? GetPopupValue() : EditValue;
            dropDown = null;
            if (accepted) SetEditValueByUser(value, true);
            if (KeepsPopupControl)
            {
                closed.Items.Clear();
                popupContent.Parent = null;
            }
            BeginInvokeDispose(closed);
            if (MaskBox.Visible && MaskBox.CanFocus) MaskBox.Focus(); else Focus();
        }

        void BeginInvokeDispose(ToolStripDropDown closed)
        {
            if (IsHandleCreated) BeginInvoke((MethodInvoker)(() => closed.Dispose()));
        }

        protected override void OnClickButton(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown || button.Kind == ButtonPredefines.Down)
            {
                if (IsPopupOpen) ClosePopup(false); else ShowPopup();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Properties.TextEditStyle != TextEditStyles.Standard && !IsPopupOpen) ShowPopup();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.F4 && !e.Alt) || (e.Alt && e.KeyCode == Keys.Down))
            {
                e.Handled = true;
                ShowPopup();
                return;
            }
            base.OnKeyDown(e);
        }

        // Keys inside the drop-down: Enter accepts, Escape cancels, the close-up key accepts.
        protected void HookPopupKeys(Control c)
        {
            c.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape) { e.Handled = true; ClosePopup(false); }
                else if ((e.KeyCode == Keys.Enter && !(c is TextBox tb && tb.Multiline))
                    || (Properties.CloseUpKey != null && Properties.CloseUpKey.IsExist && e.KeyData == Properties.CloseUpKey.Key))
                { e.Handled = true; ClosePopup(true); }
            };
        }

        protected int PopupWidth(int preferred) => Math.Max(Width, preferred);
    }

    public class ComboBoxEdit : PopupBaseEdit
    {
        int lastIndex = -1;
        ListBox list;

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemComboBox();
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

        public event EventHandler SelectedIndexChanged;

        [Bindable(true)]
        public int SelectedIndex
        {
            get => Properties.IndexOfValue(EditValue);
            set
            {
                if (value < -1 || value >= Properties.Items.Count) throw new ArgumentOutOfRangeException(nameof(value));
                EditValue = value < 0 ? null : Properties.ValueOfIndex(value);
            }
        }

        public object SelectedItem
        {
            get { int i = SelectedIndex; return i < 0 ? null : Properties.Items[i]; }
            set => SelectedIndex = Properties.Items.IndexOf(value);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            CheckIndexChanged();
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            CheckIndexChanged();
        }

        void CheckIndexChanged()
        {
            int i = SelectedIndex;
            if (i == lastIndex) return;
            lastIndex = i;
            OnSelectedIndexChanged(EventArgs.Empty);
        }

        protected virtual void OnSelectedIndexChanged(EventArgs e) => SelectedIndexChanged?.Invoke(this, e);

        protected override Control CreatePopupControl()
        {
            list = new ListBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle, IntegralHeight = false, Font = Font };
            FillList(list);
            int rows = Math.Max(1, Math.Min(Properties.DropDownRows, Math.Max(1, list.Items.Count)));
            list.Size = new Size(PopupWidth(120), rows * list.ItemHeight + 4);
            list.SelectedIndex = Math.Min(SelectedIndex, list.Items.Count - 1);
            list.MouseClick += (s, e) => { if (list.IndexFromPoint(e.Location) >= 0) ClosePopup(true); };
            HookPopupKeys(list);
            return list;
        }

        protected virtual void FillList(ListBox list)
        {
            foreach (object o in Properties.Items) list.Items.Add(o ?? "");
            if (Properties.Sorted) list.Sorted = true;
        }

        protected override object GetPopupValue()
        {
            if (list == null || list.SelectedIndex < 0) return EditValue;
            object item = list.SelectedItem;
            return Properties.ValueOfIndex(Properties.Items.IndexOf(item));
        }

        bool deleting;

        // Typing completes the text to the first item it starts.
        protected override void OnTextTyped()
        {
            string typed = MaskBox.Text;
            if (Properties.AutoComplete && !deleting && typed.Length > 0 && MaskBox.SelectionStart == typed.Length)
                foreach (object item in Properties.Items)
                {
                    string s = Convert.ToString(item, CultureInfo.CurrentCulture);
                    if (s.Length > typed.Length && s.StartsWith(typed, StringComparison.CurrentCultureIgnoreCase))
                    {
                        SetText(typed + s.Substring(typed.Length));
                        MaskBox.Select(typed.Length, s.Length - typed.Length);
                        break;
                    }
                }
            base.OnTextTyped();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            deleting = e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete;
            if (!IsPopupOpen && !e.Alt && !Properties.ReadOnly && Properties.Items.Count > 0 && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                int i = SelectedIndex + (e.KeyCode == Keys.Down ? 1 : -1);
                if (i >= 0 && i < Properties.Items.Count) SetEditValueByUser(Properties.ValueOfIndex(i), true);
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (Properties.CycleOnDblClick && Properties.TextEditStyle != TextEditStyles.Standard && Properties.Items.Count > 0 && !Properties.ReadOnly)
                SetEditValueByUser(Properties.ValueOfIndex((SelectedIndex + 1) % Properties.Items.Count), true);
        }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemImageComboBox();
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
        protected override bool TextReadOnly => true;

        protected override void FillList(ListBox list)
        {
            base.FillList(list);
            if (Properties.SmallImages == null) return;
            list.DrawMode = DrawMode.OwnerDrawFixed;
            list.ItemHeight = 18;
            list.DrawItem += (s, e) =>
            {
                if (e.Index < 0) return;
                e.DrawBackground();
                var item = (ImageComboBoxItem)list.Items[e.Index];
                Image img = Utils.ImageCollection.GetImage(Properties.SmallImages, item.ImageIndex);
                int x = e.Bounds.X + 2;
                if (img != null) { e.Graphics.DrawImage(img, x, e.Bounds.Y + 1, 16, 16); }
                x += 20;
                TextRenderer.DrawText(e.Graphics, item.Description, e.Font, new Point(x, e.Bounds.Y + 2), e.ForeColor);
                e.DrawFocusRectangle();
            };
        }
    }

    public class LookUpEditBase : PopupBaseEdit
    {
        ListBox list;

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEditBase();
        public new RepositoryItemLookUpEditBase Properties => (RepositoryItemLookUpEditBase)base.Properties;
        protected override bool TextReadOnly => true;

        protected override Control CreatePopupControl()
        {
            IList rows = Properties.GetRows();
            list = new ListBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle, IntegralHeight = false, Font = Font };
            foreach (object row in rows) list.Items.Add(Properties.GetRowDisplayText(row));
            int n = Math.Max(1, Math.Min(Properties.DropDownRows, list.Items.Count));
            list.Size = new Size(PopupWidth(120), n * list.ItemHeight + 4);
            list.SelectedIndex = Properties.IndexOfValue(EditValue);
            list.MouseClick += (s, e) => { if (list.IndexFromPoint(e.Location) >= 0) ClosePopup(true); };
            HookPopupKeys(list);
            return list;
        }

        protected override object GetPopupValue()
        {
            IList rows = Properties.GetRows();
            return list != null && list.SelectedIndex >= 0 && list.SelectedIndex < rows.Count ? Properties.GetRowValue(rows[list.SelectedIndex]) : EditValue;
        }
    }

    public class LookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEdit();
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
    }

    public class DateEdit : PopupBaseEdit
    {
        MonthCalendar calendar;

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemDateEdit();
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

        protected override Control CreatePopupControl()
        {
            calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime d) calendar.SetDate(d);
            calendar.DateSelected += (s, e) => ClosePopup(true);
            HookPopupKeys(calendar);
            calendar.Size = calendar.PreferredSize;
            return calendar;
        }

        protected override object GetPopupValue()
        {
            if (calendar == null) return EditValue;
            DateTime d = calendar.SelectionStart.Date;
            return EditValue is DateTime old ? d + old.TimeOfDay : d;
        }
    }

    public class BlobBaseEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemBlobBaseEdit();
        public new RepositoryItemBlobBaseEdit Properties => (RepositoryItemBlobBaseEdit)base.Properties;
    }

    public class MemoExEdit : BlobBaseEdit
    {
        TextBox memo;

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoExEdit();
        public new RepositoryItemMemoExEdit Properties => (RepositoryItemMemoExEdit)base.Properties;
        protected override bool TextReadOnly => true;

        protected override Control CreatePopupControl()
        {
            memo = new TextBox
            {
                Multiline = true, AcceptsReturn = true, ScrollBars = Properties.ScrollBars, WordWrap = Properties.WordWrap,
                MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767,
                Text = Convert.ToString(EditValue, CultureInfo.CurrentCulture), Size = new Size(PopupWidth(200), 120), Font = Font,
            };
            memo.KeyDown += (s, e) => Properties.RaiseKeyDown(this, e);
            HookPopupKeys(memo);
            return memo;
        }

        protected override object GetPopupValue() => memo == null ? EditValue : memo.Text;
    }

    public class PopupContainerEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPopupContainerEdit();
        public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)base.Properties;
        protected override bool KeepsPopupControl => Properties.PopupControl != null;

        protected override Control CreatePopupControl()
        {
            PopupContainerControl c = Properties.PopupControl;
            if (c == null) return null;
            c.Parent?.Controls.Remove(c);
            c.Visible = true;
            return c;
        }
    }

    public class CheckedComboBoxEdit : PopupContainerEdit
    {
        CheckedListBox list;

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckedComboBoxEdit();
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;
        protected override bool TextReadOnly => true;

        protected override Control CreatePopupControl()
        {
            var values = new List<string>(Properties.SplitValue(EditValue));
            list = new CheckedListBox { CheckOnClick = true, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle, IntegralHeight = false, Font = Font };
            foreach (CheckedListBoxItem item in Properties.Items)
                list.Items.Add(item, values.Contains(Convert.ToString(item.Value, CultureInfo.CurrentCulture)) || (EditValue == null && item.CheckState == CheckState.Checked));
            int n = Math.Max(1, Math.Min(Properties.DropDownRows, list.Items.Count));
            list.Size = new Size(PopupWidth(150), n * list.ItemHeight + 6);
            HookPopupKeys(list);
            return list;
        }

        protected override object GetPopupValue()
        {
            if (list == null) return EditValue;
            var parts = new List<string>();
            for (int i = 0; i < list.Items.Count; i++)
            {
                var item = (CheckedListBoxItem)list.Items[i];
                bool isChecked = list.GetItemChecked(i);
                item.CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked;
                if (isChecked) parts.Add(Convert.ToString(item.Value, CultureInfo.CurrentCulture));
            }
            return string.Join(Properties.SeparatorChar + " ", parts.ToArray());
        }

        // The drop-down has no OK button: closing it any way but Escape keeps the checks made.
        protected override bool AcceptOnAutoClose => true;
        protected override void OnClickButton(EditorButton button) { if (IsPopupOpen) ClosePopup(true); else base.OnClickButton(button); }
    }
}

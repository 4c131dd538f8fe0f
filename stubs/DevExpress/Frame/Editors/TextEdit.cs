// Stand-in for DevExpress XtraEditors (not served): text, memo and button editors over a WinForms TextBox.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Media;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : BaseEdit
    {
        readonly TextBox textBox;
        bool updating;
        object valueOnEnter;

        public TextEdit()
        {
            textBox = CreateTextBox();
            textBox.Dock = DockStyle.Fill;
            textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(textBox);
            HookInner(textBox);
            textBox.TextChanged += (s, e) => { if (!updating) OnTextTyped(); OnTextChanged(e); };
            textBox.GotFocus += (s, e) => { valueOnEnter = EditValue; UpdateDisplayText(); };
            textBox.LostFocus += (s, e) => UpdateDisplayText();
            textBox.KeyPress += TextBox_KeyPress;
            textBox.Validating += TextBox_Validating;
            ApplyProperties();
        }

        protected virtual TextBox CreateTextBox() => new TextBox();
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        protected TextBox MaskBox => textBox;

        public override string Text
        {
            get => textBox == null ? base.Text : textBox.Text;
            set { if (textBox == null) base.Text = value; else EditValue = Properties.ParseEditText(value ?? "", EditValue); }
        }

        public int SelectionStart { get => textBox.SelectionStart; set => textBox.SelectionStart = value; }
        public void SelectAll() => textBox.SelectAll();
        public void Select(int start, int length) => textBox.Select(start, length);
        public void ScrollToCaret() => textBox.ScrollToCaret();

        protected virtual bool TextReadOnly => Properties.ReadOnly;

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (textBox.Visible && textBox.CanFocus) textBox.Focus();
        }

        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); textBox.BackColor = BackColor; }
        // Under Mono the text box's window, made when a hidden page shows the editor, comes up one line high: it is laid out again.
        protected override void OnVisibleChanged(EventArgs e) { base.OnVisibleChanged(e); PerformLayout(); }
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); textBox.ForeColor = ForeColor; }

        protected override void OnPropertiesChanged()
        {
            ApplyProperties();
            base.OnPropertiesChanged();
        }

        protected virtual void ApplyProperties()
        {
            if (textBox == null) return;
            textBox.ReadOnly = TextReadOnly;
            textBox.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            textBox.CharacterCasing = Properties.CharacterCasing;
            textBox.TabStop = Properties.AllowFocused;
            switch (Properties.HorizontalAlignment)
            {
                case Utils.HorzAlignment.Center: textBox.TextAlign = HorizontalAlignment.Center; break;
                case Utils.HorzAlignment.Far: textBox.TextAlign = HorizontalAlignment.Right; break;
                default: textBox.TextAlign = HorizontalAlignment.Left; break;
            }
        }

        // Text for the current value: the edit form while focused and editable, the display form otherwise.
        protected virtual string GetCurrentText(bool focused) =>
            focused && !TextReadOnly ? Properties.GetEditText(EditValue) : Properties.GetDisplayText(EditValue);

        protected override void UpdateDisplayText()
        {
            if (textBox == null) return;
            bool focused = textBox.Focused;
            // While typing, a value equal to what the text already means keeps the text (and caret).
            if (focused && !textBox.ReadOnly && LooselyEqual(Properties.ParseEditText(textBox.Text, EditValue), EditValue)) return;
            SetText(GetCurrentText(focused));
        }

        protected void SetText(string text)
        {
            if (textBox.Text == text) return;
            updating = true;
            try { textBox.Text = text; }
            finally { updating = false; }
        }

        static bool LooselyEqual(object a, object b)
        {
            if (ValuesEqual(a, b)) return true;
            if (a == null || b == null || a is DBNull || b is DBNull) return false;
            if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string) && !(a is DateTime) && !(b is DateTime))
            {
                try { return Convert.ToDecimal(a, CultureInfo.CurrentCulture) == Convert.ToDecimal(b, CultureInfo.CurrentCulture); }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { }
            }
            return false;
        }

        protected virtual void OnTextTyped()
        {
            if (textBox.ReadOnly) return;
            SetEditValueByUser(Properties.ParseEditText(textBox.Text, EditValue), false);
        }

        void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.Handled || char.IsControl(e.KeyChar) || Properties.Mask.MaskType != MaskType.Numeric) return;
            NumberFormatInfo nf = CultureInfo.CurrentCulture.NumberFormat;
            string c = e.KeyChar.ToString();
            if (char.IsDigit(e.KeyChar) || c == nf.NegativeSign || c == nf.NumberDecimalSeparator || c == nf.NumberGroupSeparator) return;
            if ((e.KeyChar == '.' || e.KeyChar == ',') && !textBox.Text.Contains(nf.NumberDecimalSeparator))
            {
                e.Handled = true;
                textBox.SelectedText = nf.NumberDecimalSeparator;
                return;
            }
            e.Handled = true;
            if (Properties.Mask.BeepOnError) SystemSounds.Beep.Play();
        }

        // A text the mask refuses is taken back to the value the editor had when it got focus.
        void TextBox_Validating(object sender, CancelEventArgs e)
        {
            if (textBox.ReadOnly || Properties.Mask.IsValid(textBox.Text)) return;
            if (Properties.Mask.BeepOnError) SystemSounds.Beep.Play();
            SetEditValue(valueOnEnter, true);
            SetText(GetCurrentText(true));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Enter && Properties.ValidateOnEnterKey) DoValidate();
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() => ApplyProperties();

        protected override TextBox CreateTextBox() => new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical };
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoEdit();
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        protected override Size DefaultSize => new Size(100, 96);

        public string[] Lines
        {
            get => MaskBox.Lines;
            set => Text = value == null ? "" : string.Join(Environment.NewLine, value);
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (MaskBox == null || !(base.Properties is RepositoryItemMemoEdit p)) return;
            MaskBox.ScrollBars = p.ScrollBars;
            MaskBox.WordWrap = p.WordWrap;
            MaskBox.AcceptsReturn = p.AcceptsReturn;
            MaskBox.AcceptsTab = p.AcceptsTab;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Enter is a new line here, never a move to the next control.
            if (e.KeyCode == Keys.Enter && Properties.AcceptsReturn) { Properties.RaiseKeyDown(this, e); return; }
            base.OnKeyDown(e);
        }
    }

    public class ButtonEdit : TextEdit
    {
        readonly List<Button> buttonControls = new List<Button>();
        static readonly EditorButton defaultPopupButton = new EditorButton(ButtonPredefines.Combo);

        public ButtonEdit() => RebuildButtons();

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        public event ButtonPressedEventHandler ButtonClick;

        protected override bool TextReadOnly => base.TextReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            // Without its text editor a button editor shows only its buttons; a popup editor still shows its value's text, read-only.
            if (MaskBox != null && base.Properties is RepositoryItemButtonEdit p) MaskBox.Visible = p.TextEditStyle != TextEditStyles.HideTextEditor || this is PopupBaseEdit;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            RebuildButtons();
        }

        protected virtual bool ShowsDefaultPopupButton => false;

        void RebuildButtons()
        {
            if (MaskBox == null) return;
            foreach (Button b in buttonControls) { Controls.Remove(b); b.Dispose(); }
            buttonControls.Clear();
            var buttons = new List<EditorButton>();
            foreach (EditorButton b in Properties.Buttons) buttons.Add(b);
            if (buttons.Count == 0 && ShowsDefaultPopupButton) buttons.Add(defaultPopupButton);
            foreach (EditorButton eb in buttons)
            {
                var b = new Button
                {
                    Image = eb.Image ?? eb.ArrowImage ?? (eb.GlyphText.Length > 0 ? EditorButton.TextImage(eb.GlyphText, Font) : null),
                    Padding = Padding.Empty,
                    Width = eb.Width > 0 ? eb.Width : Math.Max(20, (eb.Image == null && eb.ArrowImage == null ? TextRenderer.MeasureText(eb.GlyphText, Font).Width : 0) + 8),
                    Dock = eb.IsLeft ? DockStyle.Left : DockStyle.Right,
                    Visible = eb.Visible,
                    Enabled = eb.Enabled,
                    TabStop = false,
                    FlatStyle = FlatStyle.Standard,
                    Tag = eb,
                    Margin = Padding.Empty,
                };
                b.Click += (s, e) => PerformClick((EditorButton)((Button)s).Tag);
                buttonControls.Add(b);
                Controls.Add(b);
            }
            MaskBox.BringToFront();
        }

        public void PerformClick(EditorButton button)
        {
            if (!Enabled || button == null || !button.Enabled) return;
            var e = new ButtonPressedEventArgs(button);
            OnClickButton(button);
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }

        protected virtual void OnClickButton(EditorButton button) { }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            foreach (EditorButton b in Properties.Buttons)
                if (b.Shortcut != null && b.Shortcut.IsExist && b.Shortcut.Key == e.KeyData) { e.Handled = true; PerformClick(b); return; }
        }
    }
}

// Stand-in for DevExpress XtraEditors (not served): repository items, the editor settings shared by editors, grids, tree lists and bars.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public enum ExportMode { Default, Value, DisplayText }

    public class RepositoryItem : Component, ISupportInitialize
    {
        int initCount;
        bool readOnly;

        // An editor made by CreateEditor raises its events on the item it was made from too.
        internal RepositoryItem Source;

        public string Name { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public bool AutoHeight { get; set; } = true;
        public ExportMode ExportMode { get; set; }
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnPropertiesChanged(); } }
        public Utils.AppearanceObject Appearance { get; } = new Utils.AppearanceObject();

        public bool IsLoading => initCount > 0;

        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Enter;
        public event KeyEventHandler KeyDown;

        // Raised when a setting that changes the editor's look or content is set.
        internal event EventHandler PropertiesChanged;

        public virtual void BeginInit() => initCount++;
        public virtual void EndInit() { if (initCount > 0 && --initCount == 0) OnPropertiesChanged(); }

        protected internal void OnPropertiesChanged()
        {
            if (initCount == 0) PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        // A new editor for these settings (a grid or tree list hosts it while a cell is edited).
        public virtual BaseEdit CreateEditor()
        {
            BaseEdit edit = CreateEditorInstance();
            edit.Properties.Assign(this);
            edit.Properties.Source = this;
            return edit;
        }

        protected virtual BaseEdit CreateEditorInstance() => new TextEdit();

        // The text a cell shows for a value.
        public virtual string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue is DBNull) return "";
            return Convert.ToString(editValue, CultureInfo.CurrentCulture);
        }

        public virtual void Assign(RepositoryItem item)
        {
            if (item == null || item == this) return;
            BeginInit();
            Name = item.Name; AccessibleName = item.AccessibleName; AccessibleDescription = item.AccessibleDescription;
            AutoHeight = item.AutoHeight; ExportMode = item.ExportMode; readOnly = item.readOnly;
            Appearance.Assign(item.Appearance);
            EndInit();
        }

        // Raisers used by the editors (sender is the editor).
        protected internal virtual void RaiseEditValueChanging(object sender, ChangingEventArgs e) { EditValueChanging?.Invoke(sender, e); Source?.RaiseEditValueChanging(sender, e); }
        protected internal virtual void RaiseEnter(object sender, EventArgs e) { Enter?.Invoke(sender, e); Source?.RaiseEnter(sender, e); }
        protected internal virtual void RaiseKeyDown(object sender, KeyEventArgs e) { KeyDown?.Invoke(sender, e); Source?.RaiseKeyDown(sender, e); }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] => (RepositoryItem)List[index];
        public int Add(RepositoryItem item) => List.Contains(item) ? List.IndexOf(item) : List.Add(item);
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem item in items) Add(item); }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelneNo.Interfaces;
using Attachment = PelneNo.Dao.Attachment;
using AttachmentDao = PelneNo.Dao.AttachmentDao;

namespace PelneNo.Components
{
    /// <summary>
    /// The attachments of one or several objects: add a file, open it for editing, save a copy,
    /// remove. Files live in Path + "\Attachments"; an opened copy is written back on
    /// GetDataObject when it was changed.
    /// </summary>
    public class AttachmentsControl : XtraUserControl, IPopupEditControl
    {
        private ListView listFiles;
        private ArrayList attachments = new ArrayList();
        private Dictionary<Attachment, DateTime> openedCopies = new Dictionary<Attachment, DateTime>();
        private bool isMultiple;
        private bool changed;

        public event EventHandler DataChanged;

        public AttachmentsControl()
        {
            InitializeComponent();
        }

        public AttachmentsControl(string path) : this()
        {
            Path = path;
        }

        /// <summary>
        /// The folder that holds the Attachments folder of the open file.
        /// </summary>
        public string Path { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        /// <summary>
        /// While true, changes raise no DataChanged.
        /// </summary>
        public bool IsLoading { get; set; }

        /// <summary>
        /// With several objects edited together each file shows whose it is.
        /// </summary>
        public bool IsMultiple
        {
            get { return isMultiple; }
            set
            {
                isMultiple = value;
                listFiles.Columns[3].Width = value ? 120 : 0;
            }
        }

        private void InitializeComponent()
        {
            listFiles = new ListView();
            listFiles.View = View.Details;
            listFiles.FullRowSelect = true;
            listFiles.CheckBoxes = true;
            listFiles.Dock = DockStyle.Fill;
            listFiles.Columns.Add("Soubor", 200);
            listFiles.Columns.Add("Velikost", 80, HorizontalAlignment.Right);
            listFiles.Columns.Add("Změněno", 120);
            listFiles.Columns.Add("Vlastník", 0);
            listFiles.ItemChecked += delegate(object sender, ItemCheckedEventArgs e)
            {
                // The check box is "append on print".
                Attachment att = (Attachment)e.Item.Tag;
                if (att != null && att.AppendOnPrint != e.Item.Checked)
                {
                    att.AppendOnPrint = e.Item.Checked;
                    onDataChanged();
                }
            };
            listFiles.DoubleClick += delegate { openSelected(); };

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 32;
            buttons.Controls.Add(button("Přidat...", delegate { addFiles(); }));
            buttons.Controls.Add(button("Otevřít", delegate { openSelected(); }));
            buttons.Controls.Add(button("Uložit jako...", delegate { saveSelectedAs(); }));
            buttons.Controls.Add(button("Odebrat", delegate { removeSelected(); }));

            Controls.Add(listFiles);
            Controls.Add(buttons);
            Name = "AttachmentsControl";
            Size = new System.Drawing.Size(440, 260);
        }

        private static SimpleButton button(string text, EventHandler click)
        {
            SimpleButton b = new SimpleButton();
            b.Text = text;
            b.Width = 100;
            b.Click += click;
            return b;
        }

        private void reload()
        {
            bool loading = IsLoading;
            IsLoading = true;
            listFiles.Items.Clear();
            foreach (Attachment att in attachments)
            {
                ListViewItem item = new ListViewItem(new string[] {
                    att.FileNameWithExtension, string.Format("{0:N0} B", att.FileSize), att.ModifiedDate.ToString("g"), att.OwnerId });
                item.Tag = att;
                item.Checked = att.AppendOnPrint;
                listFiles.Items.Add(item);
            }
            IsLoading = loading;
        }

        private void onDataChanged()
        {
            if (IsLoading)
                return;
            changed = true;
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }

        private Attachment selected()
        {
            return listFiles.SelectedItems.Count > 0 ? (Attachment)listFiles.SelectedItems[0].Tag : null;
        }

        private void addFiles()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            Directory.CreateDirectory(Path + Attachment.Directory);
            foreach (string file in dialog.FileNames)
            {
                attachments.Add(AttachmentDao.CreateFromFile(file, Path, false));
            }
            reload();
            onDataChanged();
        }

        private void openSelected()
        {
            Attachment att = selected();
            if (att == null)
                return;
            string tempFile = att.CreateEditableCopy(Path);
            openedCopies[att] = File.GetLastWriteTime(tempFile);
            Process.Start(tempFile);
        }

        private void saveSelectedAs()
        {
            Attachment att = selected();
            if (att == null)
                return;
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = att.FileNameWithExtension;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                File.Copy(Path + att.FullPath, dialog.FileName, true);
        }

        private void removeSelected()
        {
            Attachment att = selected();
            if (att == null)
                return;
            attachments.Remove(att);
            openedCopies.Remove(att);
            reload();
            onDataChanged();
        }

        #region IPopupEditControl

        /// <summary>
        /// The edited list; copies opened for editing and changed since go back into their files
        /// first.
        /// </summary>
        public object GetDataObject()
        {
            foreach (KeyValuePair<Attachment, DateTime> opened in openedCopies)
            {
                string tempFile = System.IO.Path.GetTempPath() + opened.Key.FileName + opened.Key.Extension;
                if (File.Exists(tempFile) && File.GetLastWriteTime(tempFile) != opened.Value)
                {
                    opened.Key.Update(Path, tempFile);
                    opened.Key.ModifiedDate = DateTime.Now;
                }
            }
            openedCopies.Clear();
            return new ArrayList(attachments);
        }

        public void SetDataObject(object dataObject)
        {
            attachments = new ArrayList((ICollection)dataObject);
            openedCopies.Clear();
            changed = false;
            reload();
        }

        public bool ObjectChanged
        {
            get { return changed; }
        }

        public bool OnOkClick()
        {
            return true;
        }

        public bool OnStornoClick()
        {
            return true;
        }

        #endregion
    }
}

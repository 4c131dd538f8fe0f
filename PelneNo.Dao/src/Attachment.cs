/*
 * Holds the metadata of one attached file and manages its copy on disk, inside an Attachments
 * subfolder under a base directory that the caller supplies. The file is stored under a random
 * name from GetFilePath, while FileName and Extension keep the name the user sees. FullPath joins
 * the subfolder with the stored name, and CreateEditableCopy, Update and DeleteFile put the base
 * directory in front of it. Editing runs as CreateEditableCopy into the system temp folder, then
 * Update to copy the file back and refresh FileSize. Both steps set the flag that IsEdited
 * exposes.
 */
using System;
using NHibernate;
using log4net;
using System.IO;
using System.Drawing;

namespace PelneNo.Dao
{
    /// <summary>
    /// Class used for storing attachments with customers, equipments or places
    /// </summary>
    public class Attachment : PelneNo.Interfaces.IVersionedObject
    {
        /// <summary>
        /// Relative subfolder with a leading backslash. Callers put their base directory directly
        /// in front of it, so a base of C:\data gives C:\data\Attachments.
        /// </summary>
        public const string Directory = "\\Attachments";

        protected int id;

        /// <summary>
        /// Random stored name including its extension, not the display name; FullPath is built from
        /// this value.
        /// </summary>
        protected string filePath = "";
        protected string fileName = "";
        protected string extension = "";
        protected long fileSize;
        protected bool appendOnPrint = false;
        protected bool copyToChild = false;
        protected bool isPrivate = true;
        protected string ownerId = "";

        /// <summary>
        /// Set by CreateEditableCopy and Update; only the IsEdited setter clears it.
        /// </summary>
        protected bool edited = false;
        protected System.DateTime createdDate;
        protected System.DateTime modifiedDate;

        public Attachment()
        {
            // Both dates get the same single DateTime.Now reading.
            this.createdDate = this.modifiedDate = System.DateTime.Now;
        }

        public virtual string GetFilePath()
        {
            // Each call makes a new random name and overwrites filePath, so FullPath then points
            // at a different file. Extension is appended with no separator in between.
            this.filePath = System.IO.Path.GetRandomFileName() + Extension;
            return this.filePath;
        }

        /// <summary>
        /// Creates editable copy in temp directory.
        /// </summary>
        /// <param name="tempDir"></param>
        /// <returns>temp path</returns>
        public virtual string CreateEditableCopy(string tempDir)
        {
            // The temp copy is named after the display name, so two attachments with the same
            // FileName and Extension share one temp path, and the overwrite flag below lets the
            // later copy replace the earlier one.
            string tempFile = System.IO.Path.GetTempPath() + FileName + Extension;
            try
            {
                // The source is the base directory plus FullPath; for example, tempDir C:\data and
                // filePath abc.pdf give C:\data\Attachments\abc.pdf.
                System.IO.File.Copy(tempDir + FullPath, tempFile, true);
                edited = true;
            }
            catch
            {
                // On failure, edited keeps its old value; the message is written and the original
                // exception is rethrown with its stack intact.
                System.Console.WriteLine("Chyba, soubor asi nenalezen.");
                throw;
            }
            return tempFile;
        }

        public virtual void Update(string tempDir, string tempFile)
        {
            // Copies the given file over the stored one, replacing it if it exists.
            System.IO.File.Copy(tempFile, tempDir + FullPath, true);

            // The size is read back from disk after the copy, so FileSize matches the new
            // contents.
            FileInfo finf = new FileInfo(tempDir + FullPath);
            FileSize = finf.Length;

            edited = true;
        }

        public virtual void DeleteFile(string tempDir)
        {
            System.IO.File.Delete(tempDir + FullPath);
        }

        /* Accessors */
        public virtual int uid
        {
            get
            {
                return this.id;
            }
        }

        public virtual string FilePath 
        {
            get
            {
                return this.filePath;
            }
            set
            {
                this.filePath = value;
            }
        }

        public virtual string FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        public virtual string FileNameWithExtension
        {
            get
            {
                // Display name; for example, FileName report and Extension .pdf give report.pdf.
                return this.FileName + this.Extension;
            }
        }

        public virtual string FullPath
        {
            get
            {
                return Attachment.Directory + "\\" + this.filePath;
            }
        }

        public virtual string Extension
        {
            get
            {
                return this.extension;
            }
            set
            {
                this.extension = value;
            }
        }

        public virtual long FileSize
        {
            get
            {
                return this.fileSize;
            }
            set
            {
                this.fileSize = value;
            }
        }

        public virtual bool AppendOnPrint
        {
            get
            {
                return this.appendOnPrint;
            }
            set
            {
                this.appendOnPrint = value;
            }
        }

        public virtual bool IsPrivate
        {
            get
            {
                return this.isPrivate;
            }
            set
            {
                this.isPrivate = value;
            }
        }

        public virtual bool CopyToChild
        {
            get
            {
                return this.copyToChild;
            }
            set
            {
                this.copyToChild = value;
            }
        }

        public virtual string OwnerId
        {
            get
            {
                return this.ownerId;
            }
            set
            {
                this.ownerId = value;
            }
        }

        public virtual bool IsEdited
        {
            get
            {
                return this.edited;
            }
            set
            {
                this.edited = value;
            }
        }

        public virtual Bitmap Icon
        {
            get
            {
                // The shell icon is looked up by extension and converted to a new Bitmap on every
                // get.
                Icon icon = PelneNo.Dao.Icons.IconFromExtensionShell(this.extension, Icons.SystemIconSize.Small);
                return icon.ToBitmap();
            }
        }

        public virtual System.DateTime CreatedDate
        {
            get
            {
                return this.createdDate;
            }
            set
            {
                this.createdDate = value;
            }
        }

        public virtual System.DateTime ModifiedDate
        {
            get
            {
                return this.modifiedDate;
            }
            set
            {
                this.modifiedDate = value;
            }
        }
    }
}

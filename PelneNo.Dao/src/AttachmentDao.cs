/*
 * Copies attachment metadata between Attachment objects and builds a new Attachment from a file on
 * disk. CreateFromFile fills the name, extension and size from the file, lets the attachment build
 * its own FilePath, copies the file into an Attachments folder under the given directory, and
 * marks the result as edited.
 */
using System;
using NHibernate;
using NHibernate.Criterion;
using System.IO;

namespace PelneNo.Dao 
{
    public class AttachmentDao : BrabeTroDao<Attachment>
    {
        public static Attachment Clone(Attachment srcAttachment)
        {
            Attachment newAttachment = new Attachment();
            Copy(srcAttachment, newAttachment);
            return newAttachment;
        }

        /// <summary>
        /// Only these seven properties are written; any other state of destObject is left as it
        /// was, and both objects then refer to the same FilePath.
        /// </summary>
        public static void Copy(Attachment srcObject, Attachment destObject) 
        {
            destObject.OwnerId = srcObject.OwnerId;
            destObject.IsPrivate = srcObject.IsPrivate;
            destObject.FileSize = srcObject.FileSize;
            destObject.FilePath = srcObject.FilePath;
            destObject.FileName = srcObject.FileName;
            destObject.Extension = srcObject.Extension;
            destObject.AppendOnPrint = srcObject.AppendOnPrint;
        }
        
        public static Attachment CreateFromFile(string srcFilePath, string tempDir, bool pub)
        {
            FileInfo fileInfo = new FileInfo(srcFilePath);

            Attachment attachment = new Attachment();
                // Replace removes every occurrence of the extension text, not just the trailing
                // one; for example "a.txt.txt" gives the name "a", not "a.txt".
                attachment.FileName = fileInfo.Name.Replace(fileInfo.Extension, "");
                attachment.Extension = fileInfo.Extension;
                attachment.FileSize = fileInfo.Length;
                // This must run before the copy, because the copy target is built from FilePath.
                attachment.GetFilePath();
                // File.Copy without the overwrite flag throws if the target already exists, and it
                // also fails if the Attachments folder under tempDir does not exist.
                File.Copy(srcFilePath, tempDir + "\\Attachments\\" + attachment.FilePath);

                attachment.IsEdited = true;

            return attachment;
        }
    }
}

/*
 * Describes an XML-serialized bundle holding a database file, attachment files and report files,
 * each as a FileAttachment, plus version and creation text. Create builds an empty bundle with
 * both lists ready; the Add methods read files from disk into it, and the Get methods write the
 * stored files out to a folder. The public parameterless constructor leaves both lists null, so a
 * bundle made with it needs Create, deserialization or the list setters before files can be added.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace PelneNo.Components
{
    [XmlRoot("RevizeFile")]
    public class RevizeFile
    {
        private string version = "";
        private string created;
        private FileAttachment database;
        private List<FileAttachment> attachments;
        private List<FileAttachment> reports;

        public RevizeFile() {
        }

        public static RevizeFile Create() {
            RevizeFile file = new RevizeFile();
            file.Attachments = new List<FileAttachment>(); 
            file.Reports = new List<FileAttachment>();
            // The creation time is stored as local time in the current culture's text format.
            file.Created = DateTime.Now.ToString();
            return file;
        }


        [XmlElement("Version", typeof(string))]
        public string Version{
            get { return version; }
            set { version = value; }
        }

        [XmlElement("Created", typeof(string))]
        public string Created
        {
            get { return created; }
            set { created = value; }
        }

        [XmlElement("Database", typeof(FileAttachment))]
        public FileAttachment Database
        {
            get { return database; }
            set { database = value; }
        }

       
        [XmlArray("Attachments")]
        [XmlArrayItem("Attachment", typeof(FileAttachment))]
        public List<FileAttachment> Attachments
        {
            get { return attachments; }
            set { attachments = value; }
        }

        [XmlArray("Reports")]
        [XmlArrayItem("Report", typeof(FileAttachment))]
        public List<FileAttachment> Reports
        {
            get { return reports; }
            set { reports = value; }
        }

        public void AddDatabase(string filePath){
            AddDatabase(filePath, false);
        }

        public void AddDatabase(string filePath, Boolean packed)
        {
            database = new FileAttachment(filePath, packed);
            // The stored name is always data.sdf, whatever the source file is called, so
            // GetDatabase writes it under that name.
            database.FileName = "data.sdf";
        }

        public void AddAttachment(string filePath)
        {
            attachments.Add(new FileAttachment(filePath));
        }

        public void AddReport(string filePath)
        {
            reports.Add(new FileAttachment(filePath));
        }

        public void AddAttachments(string path) {
            // Only files directly in the folder are added; subfolders are skipped.
            string[] files = Directory.GetFiles(path);
            foreach (string file in files) {
                AddAttachment(file);
            }
        }

        public void AddReports(string path)
        {
            string[] files = Directory.GetFiles(path);
            foreach (string file in files)
            {
                AddReport(file);
            }
        }

        public void GetAttachments(string path) {
            foreach(FileAttachment file in attachments){
                // Each file goes through FileAttachment.WriteFile, so a stored name that resolves
                // outside the folder throws, leaving the files before it already written.
                file.WriteFile(path);
            }
        }

        public void GetReports(String path)
        {
            foreach (FileAttachment file in reports)
            {
                file.WriteFile(path);
            }
        }

        public void GetDatabase(string path)
        {
            // Needs Database to be set, by AddDatabase or deserialization.
            Database.WriteFile(path);
        }

    }
}

/*
 * Holds one file's name and bytes for XML serialization, with the data written as base64, plus
 * flags for whether and how it is packed. Files are read in by the constructors or ReadFile and
 * written out with WriteFile or WriteTempFile.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace PelneNo.Components
{
    public class FileAttachment
    {
        private Boolean packed;

        public FileAttachment() {
            FileName = "";
            Data = new byte[0];
            packed = false;
            PackMethod = 0;
        }

        public FileAttachment(string filePath) {
            ReadFile(filePath);
        }

        public FileAttachment(string filePath, Boolean packed)
        {
            // Sets Packed from the packed argument; PackMethod becomes 1 when packed, else 0.
            Packed = packed;
            PackMethod = packed ? 1 : 0;
            ReadFile(filePath);
        }

        public void ReadFile(string filePath) {
            // Only the file name, without its folder, is kept, so writing places it directly in
            // the chosen folder.
            Data = File.ReadAllBytes(filePath);
            FileName = Path.GetFileName(filePath);
        }

        public void WriteFile(string path) {
            // An empty or null folder means the current directory; the full target path must start
            // with the folder plus a separator, compared case-insensitively, or an IOException is
            // thrown. Example: base C:\data with name ..\x.txt resolves to C:\x.txt and is
            // refused; the added separator also keeps C:\data from matching C:\database.
            string baseDir = Path.GetFullPath(String.IsNullOrEmpty(path) ? "." : path);
            string filePath = Path.GetFullPath(Path.Combine(baseDir, FileName));
            string basePrefix = baseDir.EndsWith(Path.DirectorySeparatorChar.ToString())
                ? baseDir
                : baseDir + Path.DirectorySeparatorChar;
            if (!filePath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("File name '" + FileName + "' leads outside the target folder.");
            }
            File.WriteAllBytes(filePath, Data);
        }

        public string WriteTempFile()
        {
            // GetTempFileName creates an empty uniquely named file, which is then overwritten; the
            // caller is left to delete it.
            string filePath = Path.GetTempFileName();
            File.WriteAllBytes(filePath, Data);
            return filePath;
        }

        [XmlElement("FileName", typeof(string))]
        public String FileName { get; set; }

        [XmlElement("Data", typeof(Byte[]), DataType = "base64Binary")]
        public Byte[] Data { get; set; }

        [XmlElement("Packed", typeof(Boolean))]
        public Boolean Packed
        {
            get { return packed; }
            set { packed = value;
            // Setting Packed to true also turns a PackMethod of 0 into 1; setting it false leaves
            // PackMethod unchanged.
            if (packed && PackMethod == 0) { PackMethod = 1; }
            
            }

        }

        [XmlElement("PackMethod", typeof(int))]
        public int PackMethod { get; set; }

    }
}

using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System;

namespace PelneNo.Components
{
    /// <summary>
    /// Convert between the class RevizeFile and Xml and file
    /// </summary>
    public class RevizeFileSerializer
    {
        private XmlSerializer s;
        private Type type;

        /// <summary>
        /// Construct RevizeFileSerializer class
        /// </summary>
        public RevizeFileSerializer()
        {
            type = typeof(RevizeFile);
            s = new XmlSerializer(type);
        }

        #region DES

        /// <summary>
        /// Convert string with xml definition to RevizeFile class
        /// </summary>
        /// <param name="xml">string</param>
        /// <returns>RevizeFile</returns>
        public RevizeFile Deserialize(String xml)
        {
            // The reader is closed by Deserialize(TextReader).
            TextReader reader = new StringReader(xml);
            return Deserialize(reader);
        }

        /// <summary>
        /// Convert XmlDocument with xml definition to RevizeFile class
        /// </summary>
        /// <param name="doc">XmlDocument</param>
        /// <returns>RevizeFile</returns>
        public RevizeFile Deserialize(System.Xml.XmlDocument doc)
        {
            TextReader reader = new StringReader(doc.OuterXml);
            return Deserialize(reader);
        }

        /// <summary>
        /// Convert TextReader with xml definition to RevizeFile class
        /// </summary>
        /// <param name="reader">TextReader</param>
        /// <returns>RevizeFile</returns>
        public RevizeFile Deserialize(TextReader reader)
        {
            RevizeFile revizesettings = (RevizeFile)s.Deserialize(reader);
            // Closes the caller's reader, so a TextReader passed in cannot be reused afterwards.
            reader.Close();
            return revizesettings;
        }

        #endregion

        #region SER

        /// <summary>
        /// Convert RevizeFile class to xml document
        /// </summary>
        /// <param name="revizesettings">RevizeFile</param>
        /// <returns>XmlDocument</returns>
        public System.Xml.XmlDocument Serialize(RevizeFile revizesettings)
        {
            String xml = StringSerialize(revizesettings);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // Keeps the indentation written by XmlSerializer, so the saved file stays readable.
            doc.PreserveWhitespace = true;
            doc.LoadXml(xml);
            // Writing to a StringWriter makes the declaration name utf-16. Clean drops it, so that
            // label does not end up in the saved file.
            doc = Clean(doc);

            return doc;
        }

        /// <summary>
        /// Convert RevizeFile class to string with xml definition
        /// </summary>
        /// <param name="revizesettings">RevizeFile</param>
        /// <returns>String</returns>
        private string StringSerialize(RevizeFile revizesettings)
        {
            TextWriter reader = WriterSerialize(revizesettings);
            String doc = reader.ToString();
            reader.Close();
            // Trim makes the text start with the declaration, because whitespace before it would
            // make LoadXml fail.
            return doc.Trim();
        }

        /// <summary>
        /// Convert RevizeFile class to writer with xml definition
        /// </summary>
        /// <param name="revizesettings">RevizeFile</param>
        /// <returns>StringWriter</returns>
        private System.IO.TextWriter WriterSerialize(RevizeFile revizesettings)
        {
            // Create an XmlSerializer for the RevizeFile type.
            TextWriter writer = new StringWriter();
            s = new XmlSerializer(type);
            s.Serialize(writer, revizesettings);
            writer.Flush();
            return writer;
        }

        #endregion

        /// <summary>
        /// Remove first child and namespace attributes from xml document
        /// </summary>
        /// <param name="doc">XmlDocument</param>
        /// <returns>XmlDocument</returns>
        private XmlDocument Clean(XmlDocument doc)
        {
            // remove not used 1.st child xml version node
            doc.RemoveChild(doc.FirstChild);
            // Fallback if the document has no element node.
            XmlNode first = doc.FirstChild;

            // iterate over children to find first ELEMENT node 
            foreach (XmlNode node in doc.ChildNodes)
                if (node.NodeType == XmlNodeType.Element) { first = node; break; }

            // remove xml namespace
            if (first.Attributes != null)
            {
                XmlAttribute attribute;
                attribute = null;
                // XmlSerializer adds the xsd and xsi namespace declarations to the root by
                // default.
                attribute = first.Attributes["xmlns:xsd"];
                if (attribute != null) first.Attributes.Remove(attribute);
                attribute = first.Attributes["xmlns:xsi"];
                if (attribute != null) first.Attributes.Remove(attribute);
            }

            return doc;
        }

        /// <summary>
        /// Any failure to read or parse returns an empty RevizeFile, so callers cannot tell a
        /// missing file from an empty one.
        /// </summary>
        public static RevizeFile ReadFile(String file)
        {
            RevizeFileSerializer serializer = new RevizeFileSerializer();

            try
            {
                string text = string.Empty;

                using (StreamReader sr = new StreamReader(file))
                {
                    text = sr.ReadToEnd();
                    sr.Close();
                }

                return serializer.Deserialize(text);
            }
            catch
            {
            }

            return new RevizeFile();
        }

        /// <summary>
        /// Returns false on any serialization or I/O failure. The exception is swallowed.
        /// </summary>
        public static bool WriteFile(String file, RevizeFile config)
        {
            bool success = false;

            RevizeFileSerializer serializer = new RevizeFileSerializer();

            try
            {
                XmlDocument xml = serializer.Serialize(config);

                xml.Save(file);

                success = true;
            }
            catch
            {
                success = false;
            }

            return success;
        }
    }
}

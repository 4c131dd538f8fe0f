/*
 * Converts RevizeSettings to and from XML through XmlSerializer, and reads or writes it as a file.
 * Reading passes a string or an XmlDocument through a TextReader into the deserializer. Writing
 * serializes to a trimmed string, loads it into an XmlDocument, and removes the first node and the
 * xmlns:xsd and xmlns:xsi attributes from the root element. ReadFile and WriteFile catch every
 * exception: ReadFile then returns a new RevizeSettings, and WriteFile returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace PelneNo.Components {
  public class RevizeSettingsSerializer {

    private XmlSerializer s;
    private Type type;

    /// <summary>
    /// Constructor.
    /// </summary>
    public RevizeSettingsSerializer() {
      type = typeof(RevizeSettings);
      s = new XmlSerializer(type);
    }

  /// <summary>
  /// Timto se z stringu dostane objekt.
  /// </summary>
  /// <Param name="xml">string</Param>
  /// <returns>nastaveni</returns>
  public RevizeSettings Deserialize(string xml) {

    TextReader reader = new StringReader(xml);
    return Deserialize(reader);
  }


		public RevizeSettings Deserialize(XmlDocument doc) {
			TextReader reader = new StringReader(doc.OuterXml);
			return Deserialize(reader);
		}



		public RevizeSettings Deserialize(TextReader reader) {
			RevizeSettings o = (RevizeSettings)s.Deserialize(reader);
			// The reader is closed here, so a caller's reader cannot be used after this call.
			reader.Close();
			return o;
		}

		public XmlDocument Serialize(RevizeSettings revizesettings) {
			string xml = StringSerialize(revizesettings);
			XmlDocument doc = new XmlDocument();
			// Keeps the serializer's indentation, so OuterXml and the written file stay formatted
			// the same way.
			doc.PreserveWhitespace = true;
			doc.LoadXml(xml);
			doc = Clean(doc);
			return doc;
		}



		//--------------------------

		private string StringSerialize(RevizeSettings revizesettings) {
			TextWriter writer = WriterSerialize(revizesettings);
			string s = writer.ToString();
			writer.Close();
			return s.Trim();
		}

		private TextWriter WriterSerialize(RevizeSettings revizesettings) {
			TextWriter writer = new StringWriter();
			// Construct a serializer
			s = new XmlSerializer(type);
			// Serialize
			s.Serialize(writer, revizesettings);
			writer.Flush();
			return writer;
		}

		private XmlDocument Clean(XmlDocument doc) {
			// The first child is the XML declaration that XmlSerializer writes to the
			// StringWriter, so it is dropped. The loop then takes the first element as the root.
			doc.RemoveChild(doc.FirstChild);
			XmlNode revizesettingselem = doc.FirstChild;

			foreach(XmlNode node in doc.ChildNodes) {
				if(node.NodeType == XmlNodeType.Element) {
					revizesettingselem = node;
					break;
				}
			}

			if(revizesettingselem.Attributes == null) {
				return doc;
			}

			XmlAttribute attrib = null;
			attrib = revizesettingselem.Attributes["xmlns:xsd"];
			if(attrib != null) {
				revizesettingselem.Attributes.Remove(attrib);
			}
			attrib = revizesettingselem.Attributes["xmlns:xsi"];
			if(attrib != null) {
				revizesettingselem.Attributes.Remove(attrib);
			}

			return doc;
		}

		public static RevizeSettings ReadFile(String file) {
			RevizeSettingsSerializer s = new RevizeSettingsSerializer();

			try {
				String temp = string.Empty;
				using(StreamReader sr = new StreamReader(file)) {
					temp = sr.ReadToEnd();
					sr.Close();
				}
				return s.Deserialize(temp);
			} catch {
			}
			return new RevizeSettings();
		}

		public static bool WriteFile(String file, RevizeSettings config) {
			bool ok = false;
			RevizeSettingsSerializer s = new RevizeSettingsSerializer();
			try {
				String temp = s.Serialize(config).OuterXml;
				// Passing false overwrites any existing file rather than appending to it.
				using(StreamWriter sw = new StreamWriter(file, false)) {
					sw.Write(temp);
					sw.Flush();
					sw.Close();
				}
				ok = true;
			} catch {
			}
			return ok;
		}
	}
}

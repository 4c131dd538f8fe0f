// Stand-in for LumenWorks.Framework.IO.Csv.CsvReader (not served): a simple reader of delimited
// text with a header row, quotes, an escape character, comment lines and trimming, written from
// the members BrabeTro and PelneNo call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LumenWorks.Framework.IO.Csv
{
    public enum MissingFieldAction
    {
        ParseError,
        ReplaceByEmpty
    }

    public class MissingFieldCsvException : Exception
    {
        public MissingFieldCsvException(string message) : base(message) { }
    }

    public class CsvReader : IDisposable
    {
        private readonly TextReader reader;
        private readonly bool hasHeaders;
        private readonly char delimiter, quote, escape, comment;
        private readonly bool trimSpaces;
        private string[] headers;
        private string[] record;
        private List<string> firstRecord;

        public CsvReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment, bool trimSpaces)
        {
            this.reader = reader;
            this.hasHeaders = hasHeaders;
            this.delimiter = delimiter;
            this.quote = quote;
            this.escape = escape;
            this.comment = comment;
            this.trimSpaces = trimSpaces;
            SupportsMultiline = true;
        }

        public MissingFieldAction MissingFieldAction { get; set; }
        public bool SupportsMultiline { get; set; }

        public int FieldCount
        {
            get { ReadHeaders(); return headers.Length; }
        }

        public string[] GetFieldHeaders()
        {
            ReadHeaders();
            return hasHeaders ? (string[])headers.Clone() : new string[0];
        }

        public bool ReadNextRecord()
        {
            ReadHeaders();
            List<string> fields = firstRecord ?? ReadFields();
            firstRecord = null;
            if (fields == null)
                return false;
            record = fields.ToArray();
            return true;
        }

        public string this[int field]
        {
            get
            {
                if (record == null || field < 0 || field >= headers.Length)
                    throw new ArgumentOutOfRangeException("field");
                if (field < record.Length)
                    return record[field];
                if (MissingFieldAction == MissingFieldAction.ReplaceByEmpty)
                    return "";
                throw new MissingFieldCsvException(string.Format("Chybí pole {0} v záznamu.", field));
            }
        }

        public void Dispose()
        {
            reader.Dispose();
        }

        private void ReadHeaders()
        {
            if (headers != null)
                return;
            List<string> fields = ReadFields() ?? new List<string>();
            if (hasHeaders)
                headers = fields.ToArray();
            else
            {
                headers = new string[fields.Count];
                for (int i = 0; i < headers.Length; i++)
                    headers[i] = "Column" + i;
                firstRecord = fields;
            }
        }

        /// <summary>The fields of the next record that is neither blank nor a comment, or null at the end.</summary>
        private List<string> ReadFields()
        {
            string line;
            do
            {
                line = reader.ReadLine();
                if (line == null)
                    return null;
            } while (line.Trim().Length == 0 || line[0] == comment);

            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false, wasQuoted = false;
            for (int i = 0; ; i++)
            {
                if (i == line.Length)
                {
                    if (quoted && SupportsMultiline && (line = reader.ReadLine()) != null)
                    {
                        field.Append('\n');
                        i = -1;
                        continue;
                    }
                    break;
                }
                char c = line[i];
                if (quoted)
                {
                    if (c == escape && i + 1 < line.Length && (line[i + 1] == quote || line[i + 1] == escape) && escape != quote)
                        field.Append(line[++i]);
                    else if (c == quote && i + 1 < line.Length && line[i + 1] == quote)
                        field.Append(line[++i]);
                    else if (c == quote)
                        quoted = false;
                    else
                        field.Append(c);
                }
                else if (c == quote && field.ToString().Trim().Length == 0)
                {
                    field.Length = 0;
                    quoted = wasQuoted = true;
                }
                else if (c == delimiter)
                {
                    fields.Add(Finish(field, wasQuoted));
                    field.Length = 0;
                    wasQuoted = false;
                }
                else
                    field.Append(c);
            }
            fields.Add(Finish(field, wasQuoted));
            return fields;
        }

        private string Finish(StringBuilder field, bool wasQuoted)
        {
            string s = field.ToString();
            return trimSpaces && !wasQuoted ? s.Trim() : s;
        }
    }
}

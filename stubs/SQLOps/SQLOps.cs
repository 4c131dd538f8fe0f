// Stand-in for SQLOps.SQLOps (not served): OuterJoin, a left outer join of two DataTables.
using System.Data;

namespace SQLOps
{
    public static class SQLOps
    {
        /// <summary>
        /// Every row of left with the columns of the right rows whose rightKey equals its leftKey;
        /// a left row without a match gets empty right columns. A right column named like a left
        /// one is left out.
        /// </summary>
        public static DataTable OuterJoin(DataTable left, DataTable right, string leftKey, string rightKey)
        {
            DataTable result = left.Clone();
            result.PrimaryKey = null;
            foreach (DataColumn c in result.Columns)
                c.AutoIncrement = false;
            foreach (DataColumn c in right.Columns)
                if (!result.Columns.Contains(c.ColumnName))
                    result.Columns.Add(c.ColumnName, c.DataType);

            foreach (DataRow l in left.Rows)
            {
                if (l.RowState == DataRowState.Deleted)
                    continue;
                bool matched = false;
                foreach (DataRow r in right.Rows)
                {
                    if (r.RowState == DataRowState.Deleted || !Equals(l[leftKey], r[rightKey]))
                        continue;
                    matched = true;
                    result.Rows.Add(Join(result, l, r));
                }
                if (!matched)
                    result.Rows.Add(Join(result, l, null));
            }
            return result;
        }

        private static DataRow Join(DataTable result, DataRow l, DataRow r)
        {
            DataRow row = result.NewRow();
            foreach (DataColumn c in l.Table.Columns)
                row[c.ColumnName] = l[c];
            if (r != null)
                foreach (DataColumn c in r.Table.Columns)
                    if (!l.Table.Columns.Contains(c.ColumnName))
                        row[c.ColumnName] = r[c];
            return row;
        }
    }
}

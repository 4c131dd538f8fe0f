/*
 * Declares a write contract for saving DataTable changes to a store, emptying it with Truncate,
 * and backing it up to or restoring it from a named file.
 */
using System.Data;

namespace BrabeTro
{
    public interface IRevizeDataUpdate
    {
        int Update(DataTableCollection dsTables);
        int Update(DataTableCollection dsTables, string tableName);
        int Update(DataTable table);
        void Truncate();
        void Backup(string file);
        void Restore(string file);
    }
}

/*
 * Declares a read contract for filling ADO.NET tables from a data source, each overload returning
 * an int.
 */
using System.Data;

namespace BrabeTro
{
	public interface IRevizeDataRead
	{
        int Fill(DataTableCollection dsTables);
        int Fill(DataTable table);
        int Fill(DataTableCollection dsTables, string tableName);
	}
}

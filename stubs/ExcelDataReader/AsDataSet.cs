// Stand-in for the AsDataSet extension of the package ExcelDataReader.DataSet, which is not served:
// every sheet becomes a DataTable named after the sheet, with a column a field and every row, the
// header row too, as data.
using System.Data;

namespace ExcelDataReader
{
	public static class ExcelDataReaderExtensions
	{
		public static DataSet AsDataSet(this IExcelDataReader reader)
		{
			DataSet result = new DataSet();
			do
			{
				DataTable table = result.Tables.Add(reader.Name);
				for (int i = 0; i < reader.FieldCount; i++)
				{
					table.Columns.Add(null, typeof(object));
				}
				while (reader.Read())
				{
					DataRow row = table.NewRow();
					for (int i = 0; i < reader.FieldCount; i++)
					{
						row[i] = reader.GetValue(i);
					}
					table.Rows.Add(row);
				}
			}
			while (reader.NextResult());
			return result;
		}
	}
}

/*
 * Table and column names for the column-registration table. BaseManager.SetTableColumns uses them
 * to build its insert, and tests use them to filter it.
 */
namespace DotNet.Manager
{
    /// <summary>
    /// 表定义列信息：每行登记一个表的一列
    /// </summary>
    public class BaseTableColumnsTable
    {
       public static string TableName = "BaseTableColumns";
       public static string FieldId = "Id";
       public static string FieldTableCode = "TableCode";
       public static string FieldModuleCode = "ModuleCode";
       public static string FieldColumnCode = "ColumnCode";
       public static string FieldColumnName = "ColumnName";
    }
}

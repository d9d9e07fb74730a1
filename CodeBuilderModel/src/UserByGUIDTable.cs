/*
 * Maps the UserByGUID table and its 17 columns to the names UserByGUIDEntity uses as lookup keys
 * when it reads a DataRow or IDataReader.
 */
namespace CodeBuilder.Model
{
    public class UserByGUIDTable
    {
       public static string TableName = "UserByGUID";
       /// <summary>
       /// These are public static fields, not constants, so assigning one at run time changes the
       /// column that every later GetFrom call reads.
       /// </summary>
       public static string FieldUserId = "UserId";
       public static string FieldFullName = "FullName";
       public static string FieldSalary = "Salary";
       public static string FieldAge = "Age";
       public static string FieldBirthday = "Birthday";
       public static string FieldPhoto = "Photo";
       public static string FieldAllowEdit = "AllowEdit";
       public static string FieldAllowDelete = "AllowDelete";
       public static string FieldEnabled = "Enabled";
       public static string FieldDeleteMark = "DeleteMark";
       public static string FieldDescription = "Description";
       public static string FieldCreateDate = "CreateDate";
       public static string FieldCreateUserId = "CreateUserId";
       public static string FieldCreateUserRealname = "CreateUserRealname";
       public static string FieldModifyDate = "ModifyDate";
       public static string FieldModifyUserId = "ModifyUserId";
       public static string FieldModifyUserRealname = "ModifyUserRealname";
    }
}

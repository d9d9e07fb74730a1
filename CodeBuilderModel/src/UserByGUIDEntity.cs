/*
 * Holds one row of the UserByGUID table as a serializable object whose user id is a string, and
 * fills it from ADO.NET data. Each data constructor hands its argument to the matching GetFrom
 * overload. The DataTable overload passes only its first row on to the DataRow overload. The
 * DataRow and IDataReader overloads read each column by the name kept in UserByGUIDTable, convert
 * it with a BaseBusinessLogic helper and assign the property. Those two overloads overwrite every
 * property in place and return the same instance.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using DotNet.Utilities;

namespace CodeBuilder.Model
{
	/// <summary>
	/// 数据库架构实体
	/// </summary>
	[Serializable]
	public class UserByGUIDEntity
	{
       /// <summary>
       /// The key is kept as a string and read with ConvertToString; it starts null until a GetFrom
       /// call sets it.
       /// </summary>
       private string userId = null;
        /// <summary>
        /// userId
        /// </summary>
        public string UserId
        {
            get { return userId;}
            set { userId = value;}
        }
       private string fullName = null;
        /// <summary>
        /// 姓名
        /// </summary>
        public string FullName
        {
            get { return fullName;}
            set { fullName = value;}
        }
       /// <summary>
       /// Starts at 0 rather than null, so a fresh entity reports a salary of 0 before any GetFrom
       /// call; Age, AllowEdit, AllowDelete, Enabled and DeleteMark start at 0 the same way, while
       /// strings and dates start null.
       /// </summary>
       private double? salary = 0;
        /// <summary>
        /// salary
        /// </summary>
        public double? Salary
        {
            get { return salary;}
            set { salary = value;}
        }
       private int? age = 0;
        /// <summary>
        /// age
        /// </summary>
        public int? Age
        {
            get { return age;}
            set { age = value;}
        }
       private DateTime? birthday = null;
        /// <summary>
        /// 生日
        /// </summary>
        public DateTime? Birthday
        {
            get { return birthday;}
            set { birthday = value;}
        }
       private byte[] photo = null;
        /// <summary>
        /// photo
        /// </summary>
        public byte[] Photo
        {
            get { return photo;}
            // The setter stores the array reference it is given, so after assignment the caller
            // and this entity refer to the same bytes.
            set { photo = value;}
        }
       private int? allowEdit = 0;
        /// <summary>
        /// allowEdit
        /// </summary>
        public int? AllowEdit
        {
            get { return allowEdit;}
            set { allowEdit = value;}
        }
       private int? allowDelete = 0;
        /// <summary>
        /// allowDelete
        /// </summary>
        public int? AllowDelete
        {
            get { return allowDelete;}
            set { allowDelete = value;}
        }
       private int? enabled = 0;
        /// <summary>
        /// enabled
        /// </summary>
        public int? Enabled
        {
            get { return enabled;}
            set { enabled = value;}
        }
       private int? deleteMark = 0;
        /// <summary>
        /// deleteMark
        /// </summary>
        public int? DeleteMark
        {
            get { return deleteMark;}
            set { deleteMark = value;}
        }
       private string description = null;
        /// <summary>
        /// 说明
        /// </summary>
        public string Description
        {
            get { return description;}
            set { description = value;}
        }
       private DateTime? createDate = null;
        /// <summary>
        /// 最后创建时间
        /// </summary>
        public DateTime? CreateDate
        {
            get { return createDate;}
            set { createDate = value;}
        }
       private string createUserId = null;
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUserId
        {
            get { return createUserId;}
            set { createUserId = value;}
        }
       private string createUserRealname = null;
        /// <summary>
        /// createUserRealname
        /// </summary>
        public string CreateUserRealname
        {
            get { return createUserRealname;}
            set { createUserRealname = value;}
        }
       private DateTime? modifyDate = null;
        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime? ModifyDate
        {
            get { return modifyDate;}
            set { modifyDate = value;}
        }
       private string modifyUserId = null;
        /// <summary>
        /// 修改用户
        /// </summary>
        public string ModifyUserId
        {
            get { return modifyUserId;}
            set { modifyUserId = value;}
        }
       private string modifyUserRealname = null;
        /// <summary>
        /// modifyUserRealname
        /// </summary>
        public string ModifyUserRealname
        {
            get { return modifyUserRealname;}
            set { modifyUserRealname = value;}
        }
		/// <summary>
		/// 构造函数
		/// </summary>
		public UserByGUIDEntity()
		{
		}

		/// <summary>
		/// 从DataRow中构建一个实体
		/// </summary>
		public UserByGUIDEntity(DataRow dataRow)
		{
			// Fills every property from the row through GetFrom; the returned reference is dropped
			// because a constructor cannot hand back another object.
			GetFrom(dataRow);
		}

		/// <summary>
		/// 从DataReader中构建一个实体
		/// </summary>
		public UserByGUIDEntity(IDataReader dataReader)
		{
			// Reads whatever record the reader is positioned on; nothing here calls Read, so
			// positioning the reader is left to the caller.
			GetFrom(dataReader);
		}
		
		/// <summary>
		/// 从DataTable中构建一个实体
		/// </summary>
		public UserByGUIDEntity(DataTable dataTable)
		{
			// For a null or empty table GetFrom returns null, which is ignored here, so the new
			// object keeps its initial values: UserId null and the numeric fields 0.
			GetFrom(dataTable);
		}

		/// <summary>
		/// 从DataTable中构建一个实体
		/// </summary>
		public UserByGUIDEntity GetFrom(DataTable dataTable)
		{
			// Guards both a null table and a table with no rows; in either case nothing is
			// assigned and the caller gets null instead of this, so a chained call on the result
			// needs a null check.
			if (dataTable == null || dataTable.Rows.Count == 0) return null;
			// The loop is entered only to reach the first row: for a table with 3 rows, row 0 is
			// copied and rows 1 and 2 are never read.
			foreach(DataRow dataRow in dataTable.Rows)
			{
				GetFrom(dataRow);
				// Leaving after the first row keeps later rows from overwriting the values just
				// copied.
				break;
			}
			// Reached only when the table has at least one row, after that row has been copied.
			return this;
		}
		/// <summary>
		/// 从DataRow中构建一个实体
		/// </summary>
		public UserByGUIDEntity GetFrom(DataRow dataRow)
		{
			// Each column is looked up by the name held in UserByGUIDTable, and DataRow's string
			// indexer throws ArgumentException when its table lacks that column, so the table must
			// carry all 17 columns.
			UserId = BaseBusinessLogic.ConvertToString(dataRow[UserByGUIDTable.FieldUserId]);
			FullName = BaseBusinessLogic.ConvertToString(dataRow[UserByGUIDTable.FieldFullName]);
			// Salary goes through ConvertToDouble and Age through ConvertToInt; whatever those
			// helpers yield replaces the initial 0.
			Salary = BaseBusinessLogic.ConvertToDouble(dataRow[UserByGUIDTable.FieldSalary]);
			Age = BaseBusinessLogic.ConvertToInt(dataRow[UserByGUIDTable.FieldAge]);
			Birthday = BaseBusinessLogic.ConvertToDateTime(dataRow[UserByGUIDTable.FieldBirthday]);
			// Photo goes through ConvertToByte, and its result is assigned straight to the byte
			// array property.
			Photo = BaseBusinessLogic.ConvertToByte(dataRow[UserByGUIDTable.FieldPhoto]);
			AllowEdit = BaseBusinessLogic.ConvertToInt(dataRow[UserByGUIDTable.FieldAllowEdit]);
			AllowDelete = BaseBusinessLogic.ConvertToInt(dataRow[UserByGUIDTable.FieldAllowDelete]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[UserByGUIDTable.FieldEnabled]);
			DeleteMark = BaseBusinessLogic.ConvertToInt(dataRow[UserByGUIDTable.FieldDeleteMark]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[UserByGUIDTable.FieldDescription]);
			CreateDate = BaseBusinessLogic.ConvertToDateTime(dataRow[UserByGUIDTable.FieldCreateDate]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[UserByGUIDTable.FieldCreateUserId]);
			CreateUserRealname = BaseBusinessLogic.ConvertToString(dataRow[UserByGUIDTable.FieldCreateUserRealname]);
			ModifyDate = BaseBusinessLogic.ConvertToDateTime(dataRow[UserByGUIDTable.FieldModifyDate]);
			ModifyUserId = BaseBusinessLogic.ConvertToString(dataRow[UserByGUIDTable.FieldModifyUserId]);
			ModifyUserRealname = BaseBusinessLogic.ConvertToString(dataRow[UserByGUIDTable.FieldModifyUserRealname]);
			// Returns this so a caller can write new UserByGUIDEntity().GetFrom(row) and use the
			// filled object at once.
			return this;
		}

		/// <summary>
		/// 从DataReader中构建一个实体
		/// </summary>
		public UserByGUIDEntity GetFrom(IDataReader dataReader)
		{
			// Mirrors the DataRow overload column for column, reading by name from the reader's
			// current record; keeping the two lists identical is what makes both sources fill the
			// same properties.
			UserId = BaseBusinessLogic.ConvertToString(dataReader[UserByGUIDTable.FieldUserId]);
			FullName = BaseBusinessLogic.ConvertToString(dataReader[UserByGUIDTable.FieldFullName]);
			Salary = BaseBusinessLogic.ConvertToDouble(dataReader[UserByGUIDTable.FieldSalary]);
			Age = BaseBusinessLogic.ConvertToInt(dataReader[UserByGUIDTable.FieldAge]);
			Birthday = BaseBusinessLogic.ConvertToDateTime(dataReader[UserByGUIDTable.FieldBirthday]);
			Photo = BaseBusinessLogic.ConvertToByte(dataReader[UserByGUIDTable.FieldPhoto]);
			AllowEdit = BaseBusinessLogic.ConvertToInt(dataReader[UserByGUIDTable.FieldAllowEdit]);
			AllowDelete = BaseBusinessLogic.ConvertToInt(dataReader[UserByGUIDTable.FieldAllowDelete]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataReader[UserByGUIDTable.FieldEnabled]);
			DeleteMark = BaseBusinessLogic.ConvertToInt(dataReader[UserByGUIDTable.FieldDeleteMark]);
			Description = BaseBusinessLogic.ConvertToString(dataReader[UserByGUIDTable.FieldDescription]);
			CreateDate = BaseBusinessLogic.ConvertToDateTime(dataReader[UserByGUIDTable.FieldCreateDate]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[UserByGUIDTable.FieldCreateUserId]);
			CreateUserRealname = BaseBusinessLogic.ConvertToString(dataReader[UserByGUIDTable.FieldCreateUserRealname]);
			ModifyDate = BaseBusinessLogic.ConvertToDateTime(dataReader[UserByGUIDTable.FieldModifyDate]);
			ModifyUserId = BaseBusinessLogic.ConvertToString(dataReader[UserByGUIDTable.FieldModifyUserId]);
			ModifyUserRealname = BaseBusinessLogic.ConvertToString(dataReader[UserByGUIDTable.FieldModifyUserRealname]);
			// Returning the same instance lets one object be refilled for each record, since every
			// one of the 17 properties is overwritten on each call.
			return this;
		}
	}
}

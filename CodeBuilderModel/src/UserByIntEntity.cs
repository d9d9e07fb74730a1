/*
 * Holds one row of the UserByInt table as a serializable object whose user id is a nullable
 * integer, and fills it from ADO.NET data. Each data constructor forwards to the matching GetFrom
 * overload. The DataTable overload copies only its first row through the DataRow overload. The
 * DataRow and IDataReader overloads look up each column by a name from UserByIntTable and pass the
 * value through a BaseBusinessLogic conversion helper. Apart from the UserId type and its
 * conversion, the members match UserByGUIDEntity one for one.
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
	public class UserByIntEntity
	{
       /// <summary>
       /// Unlike the GUID entity, the key is an int? that starts at 0 and is read with
       /// ConvertToInt, so a fresh or unfilled entity reports UserId 0 rather than null.
       /// </summary>
       private int? userId = 0;
        /// <summary>
        /// userId
        /// </summary>
        public int? UserId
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
       /// Initialised to 0, as are Age, AllowEdit, AllowDelete, Enabled and DeleteMark, so before
       /// GetFrom runs a 0 here is indistinguishable from a stored 0.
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
            // Returns the stored array reference itself, so changes a caller makes to its contents
            // show up in this entity.
            get { return photo;}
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
		public UserByIntEntity()
		{
		}

		/// <summary>
		/// 从DataRow中构建一个实体
		/// </summary>
		public UserByIntEntity(DataRow dataRow)
		{
			// Copies every column of the row into the properties; the return value of GetFrom is
			// discarded.
			GetFrom(dataRow);
		}

		/// <summary>
		/// 从DataReader中构建一个实体
		/// </summary>
		public UserByIntEntity(IDataReader dataReader)
		{
			// Uses the reader's current record as it stands; the reader is not advanced here.
			GetFrom(dataReader);
		}
		
		/// <summary>
		/// 从DataTable中构建一个实体
		/// </summary>
		public UserByIntEntity(DataTable dataTable)
		{
			// When the table is null or has no rows, GetFrom assigns nothing and returns null,
			// which this constructor ignores, leaving UserId at 0 and the strings null.
			GetFrom(dataTable);
		}

		/// <summary>
		/// 从DataTable中构建一个实体
		/// </summary>
		public UserByIntEntity GetFrom(DataTable dataTable)
		{
			// Returns null, not this, for a null table or one with zero rows, and no property is
			// touched in that case.
			if (dataTable == null || dataTable.Rows.Count == 0) return null;
			// Only the first row matters: with 5 rows, row 0 fills the entity and the other 4 are
			// skipped.
			foreach(DataRow dataRow in dataTable.Rows)
			{
				GetFrom(dataRow);
				// Breaking out here keeps any second row from replacing the values of the first.
				break;
			}
			// Reached only after exactly one row has been copied.
			return this;
		}
		/// <summary>
		/// 从DataRow中构建一个实体
		/// </summary>
		public UserByIntEntity GetFrom(DataRow dataRow)
		{
			// Column names come from UserByIntTable; a DataRow whose table lacks any of the 17
			// names makes the string indexer throw ArgumentException before the remaining
			// properties are set, leaving the entity partly filled.
			UserId = BaseBusinessLogic.ConvertToInt(dataRow[UserByIntTable.FieldUserId]);
			FullName = BaseBusinessLogic.ConvertToString(dataRow[UserByIntTable.FieldFullName]);
			Salary = BaseBusinessLogic.ConvertToDouble(dataRow[UserByIntTable.FieldSalary]);
			Age = BaseBusinessLogic.ConvertToInt(dataRow[UserByIntTable.FieldAge]);
			Birthday = BaseBusinessLogic.ConvertToDateTime(dataRow[UserByIntTable.FieldBirthday]);
			// The photo column is converted by ConvertToByte and assigned directly to the byte
			// array property.
			Photo = BaseBusinessLogic.ConvertToByte(dataRow[UserByIntTable.FieldPhoto]);
			AllowEdit = BaseBusinessLogic.ConvertToInt(dataRow[UserByIntTable.FieldAllowEdit]);
			AllowDelete = BaseBusinessLogic.ConvertToInt(dataRow[UserByIntTable.FieldAllowDelete]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[UserByIntTable.FieldEnabled]);
			DeleteMark = BaseBusinessLogic.ConvertToInt(dataRow[UserByIntTable.FieldDeleteMark]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[UserByIntTable.FieldDescription]);
			CreateDate = BaseBusinessLogic.ConvertToDateTime(dataRow[UserByIntTable.FieldCreateDate]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[UserByIntTable.FieldCreateUserId]);
			CreateUserRealname = BaseBusinessLogic.ConvertToString(dataRow[UserByIntTable.FieldCreateUserRealname]);
			ModifyDate = BaseBusinessLogic.ConvertToDateTime(dataRow[UserByIntTable.FieldModifyDate]);
			ModifyUserId = BaseBusinessLogic.ConvertToString(dataRow[UserByIntTable.FieldModifyUserId]);
			ModifyUserRealname = BaseBusinessLogic.ConvertToString(dataRow[UserByIntTable.FieldModifyUserRealname]);
			// Returning this allows new UserByIntEntity().GetFrom(row) in a single expression.
			return this;
		}

		/// <summary>
		/// 从DataReader中构建一个实体
		/// </summary>
		public UserByIntEntity GetFrom(IDataReader dataReader)
		{
			// Reads the same 17 columns as the DataRow overload, by name from the reader's current
			// record; both lists must stay in step for the two sources to fill identical
			// properties.
			UserId = BaseBusinessLogic.ConvertToInt(dataReader[UserByIntTable.FieldUserId]);
			FullName = BaseBusinessLogic.ConvertToString(dataReader[UserByIntTable.FieldFullName]);
			Salary = BaseBusinessLogic.ConvertToDouble(dataReader[UserByIntTable.FieldSalary]);
			Age = BaseBusinessLogic.ConvertToInt(dataReader[UserByIntTable.FieldAge]);
			Birthday = BaseBusinessLogic.ConvertToDateTime(dataReader[UserByIntTable.FieldBirthday]);
			Photo = BaseBusinessLogic.ConvertToByte(dataReader[UserByIntTable.FieldPhoto]);
			AllowEdit = BaseBusinessLogic.ConvertToInt(dataReader[UserByIntTable.FieldAllowEdit]);
			AllowDelete = BaseBusinessLogic.ConvertToInt(dataReader[UserByIntTable.FieldAllowDelete]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataReader[UserByIntTable.FieldEnabled]);
			DeleteMark = BaseBusinessLogic.ConvertToInt(dataReader[UserByIntTable.FieldDeleteMark]);
			Description = BaseBusinessLogic.ConvertToString(dataReader[UserByIntTable.FieldDescription]);
			CreateDate = BaseBusinessLogic.ConvertToDateTime(dataReader[UserByIntTable.FieldCreateDate]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[UserByIntTable.FieldCreateUserId]);
			CreateUserRealname = BaseBusinessLogic.ConvertToString(dataReader[UserByIntTable.FieldCreateUserRealname]);
			ModifyDate = BaseBusinessLogic.ConvertToDateTime(dataReader[UserByIntTable.FieldModifyDate]);
			ModifyUserId = BaseBusinessLogic.ConvertToString(dataReader[UserByIntTable.FieldModifyUserId]);
			ModifyUserRealname = BaseBusinessLogic.ConvertToString(dataReader[UserByIntTable.FieldModifyUserRealname]);
			// The same instance comes back, so one object can be refilled record by record with
			// each call overwriting all 17 properties.
			return this;
		}
	}
}

/*
 * Runs a sample of data-access calls against two user tables, one keyed by GUID and one by
 * identity, each time the page loads. Page_Load calls the helpers in a fixed order, ending with
 * raw SQL sent through DbHelper. Each helper creates its own manager, so the database rows are the
 * only state the helpers share. Only the two insert keys are written to the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data.SqlClient;

using System.IO;

using CodeBuilder.Business;
using CodeBuilder.Model;

using DotNet.DbUtilities;
using DotNet.Utilities;

namespace CodeBuilder.Web
{
    public partial class DBExample : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Add();
            GetList();
            Update();
            // Update and Delete address the same fixed key, and Delete runs second, so that row is
            // edited before it is removed.
            Delete();

            RunDbHelper();
        }

        /// <summary>
        /// Both statements bypass the managers, and their results are discarded.
        /// </summary>
        private void RunDbHelper()
        {
            // 直接执行之间的sql语句
            DbHelper.ExecuteNonQuery(" SELECT MAX(Age) AS MaxAge FROM UserByGUID");
            // 什么都行的查询语句
            DbHelper.Fill(" SELECT * FROM UserByGUID");
        }

        /// <summary>
        /// Writes each returned key with a label naming its key kind, followed by an HTML line
        /// break.
        /// </summary>
        private void Add()
        {

            string userId = string.Empty;

            userId = this.AddEntityByGUID();
            this.Response.Write("Key:GUID:" + userId + "<br>");
            userId = this.AddEntityByIdentity();
            this.Response.Write("Key:Identity:" + userId + "<br>");

        }

        /// <summary>
        /// Reads the whole file into memory in one call. FileMode.Open throws if the file is
        /// missing, and the int cast limits the file to int.MaxValue bytes.
        /// </summary>
        private byte[] GetFile(string fileName)
        {
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            byte[] photo = br.ReadBytes((int)fs.Length);
            br.Close();
            fs.Close();
            return photo;
        }

        /// <summary>
        /// The key is generated here with NewGuid before the insert, and the string Add returns is
        /// what Add() prints.
        /// </summary>
        private string AddEntityByGUID()
        {
            UserByGUIDManager businessObject = new UserByGUIDManager();
            UserByGUIDEntity entity = new UserByGUIDEntity();
            entity.UserId = BaseBusinessLogic.NewGuid();
            entity.FullName = "王小明";
            entity.Salary = 15000;
            entity.Age = 33;
            entity.AllowDelete = 1;
            entity.AllowEdit = 1;
            entity.Birthday = new DateTime(1978, 5, 19);
            entity.DeleteMark = 0;
            entity.Enabled = 1;
            entity.Photo = this.GetFile(@"C:\Users\xiaoming\Pictures\01.jpg");
            return businessObject.Add(entity);
        }

        /// <summary>
        /// No key is set on the entity; Add receives true as its second argument, and its returned
        /// string is printed as the identity key.
        /// </summary>
        private string AddEntityByIdentity()
        {
            UserByIntManager businessObject = new UserByIntManager();
            UserByIntEntity entity = new UserByIntEntity();
            entity.FullName = "王小明";
            entity.Salary = 15000;
            entity.Age = 33;
            entity.AllowDelete = 1;
            entity.AllowEdit = 1;
            entity.Birthday = new DateTime(1978, 5, 19);
            entity.DeleteMark = 0;
            entity.Enabled = 1;
            entity.Photo = this.GetFile(@"C:\Users\xiaoming\Pictures\01.jpg");
            return businessObject.Add(entity, true);
        }

        /// <summary>
        /// Loads the row by its fixed key, changes two fields, writes the row back, and returns the
        /// int result of UpdateEntity.
        /// </summary>
        private int Update()
        {
            UserByGUIDManager businessObject = new UserByGUIDManager();
            UserByGUIDEntity entity = businessObject.GetEntity("ac4e9853-7212-4d77-bbe0-4014f226b993");
            entity.FullName = "xiaoming";
            entity.Salary = 10000;
            return businessObject.UpdateEntity(entity);
        }

        /// <summary>
        /// Calls GetDT with no filter, then with one field-value pair, then with two pairs, and
        /// finally Search; each result overwrites dt.
        /// </summary>
        private void GetList()
        {
            UserByGUIDManager businessObject = new UserByGUIDManager();
            System.Data.DataTable dt = businessObject.GetDT();
            dt = businessObject.GetDT(UserByGUIDTable.FieldDeleteMark, "0");
            dt = businessObject.GetDT(UserByGUIDTable.FieldFullName, "xiaoming");
            dt = businessObject.GetDT(UserByGUIDTable.FieldDeleteMark, "0", UserByGUIDTable.FieldFullName, "xiaoming");
            dt = businessObject.Search("xiaoming");
        }

        private int Delete()
        {
            int result = 0;
            UserByGUIDManager businessObject = new UserByGUIDManager();
            result = businessObject.Delete(UserByGUIDTable.FieldUserId, "ac4e9853-7212-4d77-bbe0-4014f226b993");
            // This result replaces the first call's result, so only the parameterless Delete's
            // value is returned.
            result = businessObject.Delete();
            return result;
        }
    }
}

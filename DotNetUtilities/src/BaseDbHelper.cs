/*
 * Puts ADO.NET behind IDbHelper for SQL Server or MySql. The constructor picks a
 * DbProviderFactory, and each Execute call opens a fresh connection, attaches the given
 * parameters, runs one command and disposes the connection. Parameters are named through
 * GetParameter, so SQL placeholders and DbParameter names both carry the '@' prefix. The
 * parameterless constructor reads BaseSystemInfo at the moment it is called, so the settings must
 * be loaded first.
 */
using System;
using System.Data;
using System.Data.Common;
using DotNet.Utilities;

namespace DotNet.DbUtilities
{
    /// <summary>
    /// 基于 ADO.NET 的数据库访问，每次操作打开并关闭一个连接
    /// </summary>
    public class BaseDbHelper : IDbHelper
    {
        private readonly DbProviderFactory factory;
        private readonly string connectionString;

        public DataBaseType CurrentDataBaseType { get; private set; }

        /// <summary>
        /// 按配置信息（BaseSystemInfo）连接数据库
        /// </summary>
        public BaseDbHelper()
            : this(BaseSystemInfo.DataBaseType, BaseSystemInfo.DbConnection)
        {
        }

        public BaseDbHelper(DataBaseType dataBaseType, string connectionString)
        {
            switch (dataBaseType)
            {
                case DataBaseType.SqlServer:
                    factory = System.Data.SqlClient.SqlClientFactory.Instance;
                    break;
                case DataBaseType.MySql:
                    factory = MySqlConnector.MySqlConnectorFactory.Instance;
                    break;
                // Oracle is a DataBaseType value but has no factory here, so it lands in this
                // branch and throws NotSupportedException.
                default:
                    throw new NotSupportedException(dataBaseType.ToString());
            }
            CurrentDataBaseType = dataBaseType;
            this.connectionString = connectionString;
        }

        public string GetParameter(string parameter)
        {
            return "@" + parameter;
        }

        public DbParameter MakeInParam(string targetField, object targetValue)
        {
            DbParameter dbParameter = factory.CreateParameter();
            dbParameter.ParameterName = GetParameter(targetField);
            // Null becomes DBNull.Value so that the statement receives SQL NULL.
            dbParameter.Value = targetValue ?? DBNull.Value;
            return dbParameter;
        }

        public int ExecuteNonQuery(string commandText, DbParameter[] dbParameters)
        {
            return Execute(commandText, dbParameters, command => command.ExecuteNonQuery());
        }

        public object ExecuteScalar(string commandText, DbParameter[] dbParameters)
        {
            return Execute(commandText, dbParameters, command => command.ExecuteScalar());
        }

        public DataTable Fill(string commandText, DbParameter[] dbParameters)
        {
            return Execute(commandText, dbParameters, command =>
            {
                DataTable dataTable = new DataTable();
                DbDataAdapter dbDataAdapter = factory.CreateDataAdapter();
                dbDataAdapter.SelectCommand = command;
                // The adapter reads all rows here, inside Execute, while the connection is still
                // open. The returned DataTable stays usable after the connection is disposed.
                dbDataAdapter.Fill(dataTable);
                return dataTable;
            });
        }

        private T Execute<T>(string commandText, DbParameter[] dbParameters, Func<DbCommand, T> run)
        {
            using (DbConnection dbConnection = factory.CreateConnection())
            {
                dbConnection.ConnectionString = connectionString;
                dbConnection.Open();
                DbCommand dbCommand = dbConnection.CreateCommand();
                dbCommand.CommandText = commandText;
                // A null array, as passed by DbHelper, runs the text with no parameters.
                if (dbParameters != null)
                {
                    dbCommand.Parameters.AddRange(dbParameters);
                }
                // run must finish all reading before the using block disposes the connection.
                return run(dbCommand);
            }
        }
    }
}

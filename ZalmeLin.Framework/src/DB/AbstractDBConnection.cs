/*
 * Wraps one provider-specific ADO.NET connection, held in the protected connection field, and
 * leaves the provider's commands, parameters, adapters and parameter naming to subclasses through
 * the abstract factory methods. Queries and updates go through CreateCommand, which builds a
 * text-type DBCommand. GetQueryResult or ExecuteCommand then prepares stored-procedure parameters,
 * binds the values and runs the command through a data adapter or ExecuteNonQuery. Any failure is
 * rewrapped as a DbException that carries the command text and values. One transaction at a time
 * is tracked in the transaction field: BeginTransaction sets it and Commit or Rollback clears it.
 * All paged queries on an instance share a single reusable DataSet.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using ZalmeLin.Framework.CommonUtils;
using NLog;
using System.Windows.Forms;

namespace ZalmeLin.Framework.DB
{
    /// <summary>
    /// Abstract basic class for database connections, implements the IConnection interface.
    /// </summary>
    public abstract class AbstractDBConnection : AbstractEntity, IConnection
    {
        /// <summary>
        /// Static, so every instance of every subclass shares it; GetQueryResult writes failures to
        /// it at info level and the string query overload writes query text at debug level.
        /// </summary>
        private static Logger Logger = ZalmeLin.Framework.CommonUtils.LogUtils.GetDisabledLoggerFor(typeof(AbstractDBConnection));
        /// <summary>
        /// No constructor here assigns this, so a subclass must set it before Open, Close, Dispose,
        /// Connection, BeginTransaction or any query is used, because each of them calls into it
        /// directly.
        /// </summary>
        protected IDbConnection connection = null;
        protected string id;
        protected DataProviderTypes providerType = DataProviderTypes.Unknown;
        /// <summary>
        /// Holds the constructor's connectionFormatString unchanged, with no formatting applied;
        /// GetQueryResult copies it into the connection only while the connection's own string is
        /// empty.
        /// </summary>
        protected string connectionString;
        protected string dbName;
        /// <summary>
        /// Non-null exactly while a transaction begun through this instance is open; InTransaction
        /// is derived from this.
        /// </summary>
        protected IDbTransaction transaction = null;
        protected int defaultCommandTimeout;
        /// <summary>
        /// Create new connection
        /// </summary>
        public AbstractDBConnection()
            : this("", DataProviderTypes.Unknown, "")
        {

        }
        /// <summary>
        /// Leaves the managed connection to its own finalizer; Dispose suppresses
        /// finalization, so after an explicit Dispose this does not run.
        /// </summary>
        ~AbstractDBConnection()
        {
            Dispose(false);
        }
        /// <summary>
        /// Subclasses return the provider's adapter for a raw command; the protected DBCommand
        /// overload unwraps to this one.
        /// </summary>
        protected abstract DbDataAdapter CreateDataAdapter(IDbCommand command);

        // ============= fields ==============
        private DataSet dataSetForPaging = new DataSet("DataSetForPaging");


        /// <summary>
        /// Create new connection 
        /// </summary>
        /// <param name="id">text identifier for connection</param>
        /// <param name="providerType">Provider type</param>
        /// <param name="connectionFormatString">used to create conncection string from the params</param>
        public AbstractDBConnection(string id, DataProviderTypes providerType, string connectionFormatString )
        {
            // No provider connection is created here; the format string is stored as the
            // connection string as-is.
            this.connection = null;
            // store connect params
            this.id = id;
            this.connectionString = connectionFormatString;
            this.providerType = providerType;
        }

        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                this.id = value;
            }
        }


        /// <summary>
        /// Get connection object
        /// </summary>
        public IDbConnection Connection
        {
            get
            {
                // Opens lazily and only from the Closed state; a connection in any other state,
                // for example Broken, is returned unchanged.
                if (connection.State == ConnectionState.Closed) connection.Open();
                return connection;
            }
        }

        public DataProviderTypes ProviderType
        {
            get
            {
                return providerType;
            }
        }

        /// <summary>
        /// Open the connection
        /// </summary>
        /// <returns>Connection object</returns>
        public IDbConnection Open()
        {
            // Unlike the Connection property, this calls Open without checking the current state
            // first.
            connection.Open();
            return this.connection;
        }

        /// <summary>
        /// Close the connection
        /// </summary>
        public Exception Close()
        {
            // Reports failure by return value instead of throwing: null on success, otherwise the
            // caught exception. Dispose ignores the result.
            try
            {
                connection.Close();
                return null;
            }
            catch (Exception err)
            {
                return err;
            }
        }

        public void Dispose()
        {
            // Because Close swallows errors, the connection is still disposed after a failed
            // close; the transaction field is left as it is.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposing) return;
            Close();
            connection.Dispose();
        }

        /// <summary>
        /// Subclasses give the provider's placeholder text and parameter name for a name and index;
        /// CreateParameter always passes index -1.
        /// </summary>
        public abstract string PrepareParameterSubstitute(string name, int index);

        public abstract string PrepareParameterName(string name, int index);

        public int DefaultCommandTimeout
        {
            get
            {
                return defaultCommandTimeout;
            }
            set
            {
                defaultCommandTimeout = value;
            }
        }

        public IDbTransaction BeginTransaction()
        {
            // Default isolation is ReadCommitted.
            return BeginTransaction(IsolationLevel.ReadCommitted);
        }

        public IDbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            // Only one transaction per instance: a second begin before Commit or Rollback throws
            // DbException. The transaction starts on the raw connection, so that connection must
            // already be open, as ADO.NET requires.
            if (InTransaction) throw new DbException("Transaction already open", "");
            transaction = connection.BeginTransaction(isolationLevel);
            return transaction;
        }

        public bool InTransaction
        {
            get
            {
                return transaction != null;
            }
        }

        public void Commit()
        {
            if (!InTransaction) throw new DbException("There is no open transaction", "");
            transaction.Commit();
            // Cleared only after a successful Commit; if Commit throws, InTransaction stays true,
            // so Rollback can still be called.
            transaction = null;
        }

        public Exception Rollback()
        {
            if (!InTransaction) throw new DbException("There is no open transaction", "");
            // A rollback error is captured and returned rather than thrown, and the field is
            // cleared either way, so a new transaction can always be begun afterwards.
            Exception err = null;
            try
            {
                transaction.Rollback();
            }
            catch (Exception ex)
            {
                err = ex;
            }
            
            transaction = null;
            return err;
        }

        public IDbTransaction Transaction
        {
            get
            {
                return transaction;
            }
        }

        /// <summary>
        /// Hook for stored-procedure commands, run before values are bound. GetQueryResult passes
        /// mayReturnResultSet true and ExecuteCommand passes false; the base version does nothing.
        /// </summary>
        public virtual void PrepareParameters(DBCommand command, bool mayReturnResultSet)
        {
        }

        protected DbDataAdapter CreateDataAdapter(DBCommand command)
        {
            return CreateDataAdapter(command.Command);
        }



        /// <summary>
        /// Execute command for result set, including params. Append result set into given DataTable 
        /// and apply the sql string escaping so that the user input doesn't cause SQL injections
        /// </summary>
        /// <param name="dt">DataTable to contain the result set</param>
        /// <param name="sql">SQL query string with optional '{i}' in order to indicate substitution place for i-th param</param>
        /// <param name="paramValues">params to be injectected, each param value is not substituted if there is no if there is no '{i}' substituion string in the sql query </param>
        public void GetQueryResult(DataTable dt, string sql, params object[] paramValues)
        {
            // The values are already bound when CreateCommand builds the command, so none are
            // passed on. The command is disposed once the table is filled.
            using (DBCommand command = CreateCommand(sql, paramValues))
            {   
                GetQueryResult(dt, command);
            }
        }

        /// <summary>
        /// Execute command for result set, including params. Append result set into given DataTable 
        /// and apply the sql string escaping so that the user input doesn't cause SQL injections
        /// </summary>
        /// <param name="dt">DataTable to contain the result set</param>
        /// <param name="sql">SQL query string with optional '{i}' in order to indicate substitution place for i-th param</param>
        /// <param name="paramValues">params to be injectected, each param value is not substituted if there is no if there is no '{i}' substituion string in the sql query </param>
        public void GetQueryResult(DataTable dt, DBCommand command, params object[] paramValues)
        {
            // Start and max of -1 select the non-paged Fill branch.
            GetQueryResult(dt, command, -1, -1, paramValues);
        }

        /// <summary>
        /// Execute command for result set, including params. Append result set into given DataTable 
        /// and apply the sql string escaping so that the user input doesn't cause SQL injections
        /// </summary>
        /// <param name="dt">DataTable to contain the result set</param>
        /// <param name="sql">SQL query string with optional '{i}' in order to indicate substitution place for i-th param</param>
        /// <param name="paramValues">params to be injectected, each param value is not substituted 
        /// if there is no if there is no '{i}' substituion string in the sql query </param>
        public void GetQueryResult(DataTable dt, DBCommand command, int startRecord, int maxRecords, params object[] paramValues)
        {
            // The stored connection string is pushed into the connection before each query, but
            // only while the connection has none. Changing ConnectionString after that has no
            // effect on the connection.
            if (StringUtils.IsEmpty(connection.ConnectionString))
            {
                connection.ConnectionString = ConnectionString;
            }
            try
            {
                if (command.Command.CommandType == CommandType.StoredProcedure)
                {
                    // Runs before SetParamValues so that a subclass can define procedure
                    // parameters before values are assigned to them.
                    PrepareParameters(command, true);
                }
                command.SetParamValues(paramValues);
                using (DbDataAdapter adapter = CreateDataAdapter(command))
                {
                    // Existing rows in dt are removed first, so the table holds only this result
                    // rather than an appended one.
                    dt.Clear();
                    // Paging needs dt to belong to a DataSet and startRecord to be at least 0.
                    // Fill then skips startRecord rows and keeps at most maxRecords in the DataSet
                    // table named dt.TableName; for example, start 20 and max 10 give rows 21 to
                    // 30. In ADO.NET a maxRecords of 0 returns all remaining rows.
                    if (dt.DataSet != null && startRecord >= 0)
                    {   
                        // used for paging
                        adapter.Fill(dt.DataSet, startRecord, maxRecords, dt.TableName);
                    }
                    else
                    {
                        adapter.Fill(dt);
                    }
                }

            }
            catch (Exception err)
            {
                // Every failure is logged, including failures in PrepareParameters and
                // SetParamValues, and then rethrown as a DbException holding the command text, the
                // values and the original exception as the inner one.
                Logger.InfoException("GetQueryResult Fails", err);
                throw new DbException(command.CommandText, paramValues, err);
            }
        }

        /// <summary>
        /// Execute command for result set, including params
        /// Then apply the sql string escaping so that the user input doesn't cause SQL injections
        /// </summary>
        /// <param name="sql">SQL query string with optional '{i}' in order to indicate substitution place for i-th param</param>
        /// <param name="paramValues">params to be injectected, each param value is not substituted if there is no if there is no '{i}' substituion string in the sql query </param>
        public DataTable GetQueryResult(string sql, params object[] paramValues)
        {
            string paramStrings = "";
            // Builds text for the debug log only; a null value shows as empty text, so the values
            // 5, null and "A" give "5, , A, ".
            foreach (object param in paramValues) paramStrings += param + ", ";
            Logger.Debug("Query {0}, params {1}", sql, paramStrings);
            try
            {
                using (DBCommand command = CreateCommand(sql, paramValues))
                {
                    return GetQueryResult(command);
                }
            }
            catch (Exception err)
            {
                Logger.Debug("Query have failed. Exception {0}", err.ToString());
                // A bare throw keeps the original stack. Failures in the inner GetQueryResult
                // already arrive as DbException; failures in CreateCommand pass through unwrapped.
                throw;
            }
        }

        /// <summary>
        /// Execute command's query for result set which can be paged using 2 more parameters startRecord and maxRecords
        /// </summary>
        /// <param name="sql"> parameterized SQL statement</param>
        /// <param name="startRecord"> index of the first record to be retrieved</param>
        /// <param name="maxRecords">maximum number of records to be retrieved</param>
        /// <param name="paramValues">parameter values</param>
        /// <returns>DataTable containing the result set for paging</returns>
        public DataTable GetQueryResult(string sql, int startRecord, int maxRecords, params object[] paramValues)
        {
            // The fixed name is what Fill targets in the paging DataSet, so the rows land in this
            // same table.
            DataTable dt = new DataTable("ResultSet");
            // add the table to the DataSet so that paging can be done later (if needed)
            if (startRecord >= 0 && maxRecords > 0)
            {
                // remove the earlier table in the paging dataset for reuse
                dataSetForPaging.Tables.Clear();
                // Paging applies only when startRecord >= 0 and maxRecords > 0. Otherwise dt gets
                // no DataSet and the inner call fills every row; for example, start 5 with max 0
                // returns the full result.
                dataSetForPaging.Tables.Add(dt);
            }
            // get the full query result
            using (DBCommand command = CreateCommand(sql, paramValues))
            {
                // The values were bound at creation; the empty values passed here leave them as
                // they are.
                GetQueryResult(dt, command, startRecord, maxRecords);
            }
            return dt;
        }


        /// <summary>
        /// Get result of the query, after preparement using the syntax expected
        /// by the given connection
        /// </summary>
        /// <param name="command"> command wrapping the SQL query </param>
        /// <param name="paramValues"> params to substitute in the place indicated by '{i}' in the sql query, it will  </param>
        /// <returns></returns>
        public DataTable GetQueryResult(DBCommand command, params object[] paramValues)
        {
            // A fresh table with no DataSet, so the fill is never paged here.
            DataTable dt = new DataTable();
            GetQueryResult(dt, command, paramValues);
            return dt;
        }

        public virtual string GetPureParamName(string name)
        {
            // Base normalisation upper-cases with the current culture; subclasses may override it.
            return name.ToUpper();
        }

        public DBParameter CreateParameter(string name)
        {
            return CreateParameter(name, null);
        }

        public DBParameter CreateParameter(string name, object value)
        {
            return CreateParameter(name, value, ParameterDirection.Input);
        }

        public DBParameter CreateParameter(string name, object value, ParameterDirection direction)
        {
            return CreateParameter(name, value, direction, DbType.Object);
        }

        public DBParameter CreateParameter(string name, object value, ParameterDirection direction, DbType type)
        {              
            // Gets a fresh provider parameter from the abstract factory and fills it in through
            // the protected overload.
            return CreateParameter(CreateParameter(), name, value, direction, type);
        }

        protected abstract IDataParameter CreateParameter();

        protected DBParameter CreateParameter(IDataParameter iDataParameter, string name, object value, ParameterDirection direction, DbType type)
        {
            DBParameter result = new DBParameter(iDataParameter);       
            // The name always goes through the subclass's PrepareParameterName with index -1.
            result.Name = PrepareParameterName(name, -1);
            result.Value = value;
            result.Direction = direction;
            // DbType.Object is the value the shorter overloads pass, and it leaves the provider
            // parameter's own DataType untouched.
            if (type != DbType.Object)
            {
                result.DataType = type;
            }
            return result;
        }

        protected void SetCommandProps(IDbCommand command, CommandType commandType)
        {
            command.CommandType = commandType;
        }


        #region CreateCommand

        /// <summary>
        /// Create a command and initialize its parameters with embeded params and output placeholders
        /// </summary>
        /// <param name="sql">SQL statement with placeholders {ParamIndex}, {ParamIndex=DefaultValue}</param>
        /// <returns>Command object</returns>
        public DBCommand CreateCommand(string sql)
        {
            // An empty DBParameter array selects the parameter-object overload, so no values are
            // bound.
            return CreateCommand(sql, new DBParameter[0]);
        }

        /// <summary>
        /// Create a command with string params
        /// </summary>
        /// <param name="sql">SQL string with placeholder {ParamIndex}</param>
        /// <param name="paramValues">parameter values</param>
        /// <returns></returns>
        public DBCommand CreateCommand(string sql, params object[] paramValues)
        {
            IDbCommand iDbCommand = CreateCommand();
            // Commands built here are always Text. GetQueryResult and ExecuteCommand run
            // PrepareParameters only if a caller later switches the command to StoredProcedure.
            SetCommandProps(iDbCommand, CommandType.Text);         
            return new DBCommand(this, iDbCommand, sql, paramValues);
        }

        /// <summary>
        /// Create a command with string params
        /// </summary>
        /// <param name="sql">SQL string with placeholder {ParamIndex}</param>
        /// <param name="parameters">parameters to be used by the SQL clause</param>
        /// <returns></returns>
        public DBCommand CreateCommand(string sql, params DBParameter[] parameters)
        {
            // Same as the value overload, but binds ready-made DBParameter objects instead of raw
            // values.
            IDbCommand iDbCommand = CreateCommand();
            SetCommandProps(iDbCommand, CommandType.Text);
            return new DBCommand(this, iDbCommand, sql, parameters);
        }

        public abstract IDbCommand CreateCommand();

        /// <summary>
        /// List query column information using DataTable.FillSchema
        /// </summary>
        /// <param name="sql">SQL query string with optional '{i}' in order to indicate substitution place for i-th param</param>
        /// <returns>List with System.Data.DataColumn instances</returns>
        public IList ListQueryColumns(string sql)
        {
            // An empty object array selects the value overload with no values bound. Unlike
            // GetQueryResult, no connection string is copied into the connection here.
            using (DBCommand command = CreateCommand(sql, new object[0]))
            {
                try
                {
                    DataTable dt = new DataTable();
                    // use schema only to avoid readInProcess error because of DataTable.Load
                    using (DbDataAdapter adapter = CreateDataAdapter(command))
                    {
                        // With SchemaType.Source the columns keep the names the query returns,
                        // with no table mappings applied. Any failure, including adapter creation,
                        // is wrapped with the SQL and null values.
                        adapter.FillSchema(dt, SchemaType.Source);
                    }
                    ArrayList list = new ArrayList();
                    foreach (DataColumn column in dt.Columns)
                    {
                        list.Add(column);
                    }
                    return list;
                }
                catch (Exception err)
                {
                    throw new DbException(sql, null, err);
                }
            }
        }

        /// <summary>
        /// List query column names using DataTable.FillSchema
        /// </summary>
        /// <param name="sql">SQL query string with optional '{i}' in order to indicate substitution place for i-th param</param>
        /// <returns>List with column names</returns>
        public StringCollection ListQueryColumnNames(string sql)
        {
            // Names come back in the order FillSchema produced the columns; errors arrive as the
            // DbException thrown by ListQueryColumns.
            IList columns = ListQueryColumns(sql);
            StringCollection result = new StringCollection();
            foreach (DataColumn column in columns)
            {
                result.Add(column.ColumnName);
            }
            return result;
        }

        #endregion

        #region ExecuteCommand

        /// <summary>
        /// Execute command without result set. 
        /// Then apply the sql string escaping so that the user input doesn't cause SQL injections
        /// </summary>
        /// <param name="sql">SQL query string with optional '{i}' in order to indicate substitution place for i-th param</param>
        /// <param name="paramValues">params to be injectected, each param value is not substituted if there is no if there is no '{i}' substituion string in the sql query </param>
        /// <returns>number of records affected</returns>
        public int ExecuteCommand(string sql, params object[] paramValues)
        {   
            using (DBCommand command = CreateCommand(sql, paramValues))
            {
                // The command is disposed after running; the result is ExecuteNonQuery's count,
                // which ADO.NET gives as rows affected for updates, inserts and deletes and as -1
                // for other statements.
                return ExecuteCommand(command);
            }
        }

        /// <summary>
        /// Execute command without result set, including any  params. 
        /// Then apply the sql string escaping so that the user input doesn't cause SQL injections
        /// </summary>
        /// <param name="command">command to invoke, might be stored procedure</param>
        /// <param name="paramValues">params to be injectected, each param value is not substituted 
        /// if there is no if there is no '{i}' substituion string in the sql query </param>
        /// <returns>number of records affected</returns>
        public int ExecuteCommand(DBCommand command, params object[] paramValues)
        {
            try
            {
                if (command.Command.CommandType == CommandType.StoredProcedure)
                {
                    // mayReturnResultSet is false here because no result set is read.
                    PrepareParameters(command, false);
                }
                command.SetParamValues(paramValues);
                int result = command.Command.ExecuteNonQuery();         
                return result;
            }
            catch (Exception err)
            {
                // Unlike GetQueryResult, failures are wrapped without being logged.
                throw new DbException(command.CommandText, paramValues, err);
            }
        }


        #endregion
        #region Properties

        /// <summary>
        /// Connection string property
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return this.connectionString;
            }
            set
            {
                connectionString = value;
            }
        }

        public string DbName
        {
            get
            {
                return dbName;
            }
            set
            {
                dbName = value;
            }
        }

        #endregion
    }
}

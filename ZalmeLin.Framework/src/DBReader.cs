using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Reflection;
using System.Text;
using NLog;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.DB;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Work with Database
	/// </summary>
	public class DBReader : AbstractReader
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(DBReader));

		/// <summary>
		/// Flag for reading composite property. used to load entities without composite property
		/// </summary>
		private bool dontReadComplexValues;

		/// <summary>
		/// Creates new Instance.
		/// </summary>
		/// <param name="connection">Connection to the database</param>
		/// <param name="query">query to read data from database</param>
		/// <param name="param">parameters for the query, one value per :name parameter in the order the names first appear. For example " where parameter1 = :parameter1".</param>
		/// <param name="dontReadComplexValues"> should be set to true to load enitities without composite property</param>
		public DBReader(IConnection connection, string query, Object[] param, bool dontReadComplexValues)
			: this(connection, query, param)
		{
			this.dontReadComplexValues = dontReadComplexValues;
		}

		protected readonly String FK_EXCEPTION_MESSAGE_START_1 = "The record cannot be deleted or changed because table";
		protected readonly String FK_EXCEPTION_MESSAGE_END_1 = "includes related records.";
		protected readonly String FK_EXCEPTION_MESSAGE_START_2 = "Cannot perform cascading operation.  Since related records exist in table";
		protected readonly String FK_EXCEPTION_MESSAGE_END_2 = ", referential integrity rules would be violated.";

		/// <summary>
		/// Flag, that indicates that data is temporary stored in memory
		/// </summary>
		private bool isDataInMemory = false;

		/// <summary>
		/// Поле для хранения запроса
		/// </summary>
		private IConnection connection = null;
		private string query = "";

		/// <summary>
		/// Creates new Instance.
		/// </summary>
		/// <param name="connection">Connection to the database</param>
		/// <param name="query">query to read data from database</param>
		/// <param name="param">parameters for the query, one value per :name parameter in the order the names first appear. For example " where parameter1 = :parameter1".</param>
		public DBReader(IConnection connection, string query, params Object[] param)
		{
			this.connection = connection;
			this.query = query;
			this.param = param;
			isDataInMemory = false;
		}


		/// <summary>
		/// Flag, that indicates that data is temporary stored in memory
		/// </summary>
		public bool IsDataInMemory
		{
			get 
			{
				return isDataInMemory;
			}
		}

		/// <summary>
		/// Reads data from database
		/// </summary>
		/// <param name="target">Entity, from which we take quey and parameters to load data</param>
		/// <example>
		/// IConnection connectionObject = DBConnectionFactory.GetDefaultConnection();
		/// 
		///  if (connectionObject != null) 
		///  {
		///   DBReader dbReader = new DBReader(  connectionObject, "Select * From Currency where CurrencyId = :CurrencyId", new object[] {1});
		///   Currency currency = new Currency();
		///   dbReader.ReadData(currency);
		///
		///  }
		/// </example>
		public override void ReadData(IEntity target)
		{
			ReadData(target, -1, -1);
		}

		public void ReadData(IEntity target, int pageNumber, int rowsOnPage)
		{
			lock(connection)
			{
				string theQuery = ComposeQuery();
				int startRow = pageNumber > 0 ? (pageNumber - 1) * rowsOnPage : -1;
				DataTable dt = connection.GetQueryResult(theQuery, startRow, rowsOnPage, param);
				// target must be able to load several rows.
				if (target is AbstractDbObjectEntity)
				{
					// we suppose, that AbstractObjectEntity can work with several rows
					AbstractDbObjectEntity aoe = (AbstractDbObjectEntity)target;
					aoe.Clear();
					aoe.EnsureCapacity(dt.Rows.Count);
					foreach (DataRow row in dt.Rows)
					{
						object itemEntity = aoe.CreateEmptyRow();
						if (itemEntity != null && itemEntity is AbstractDbRowEntity)
						{
							ReadData(row, (AbstractDbRowEntity)itemEntity);
							((AbstractDbRowEntity)itemEntity).SetStatus(EntityStatus.Identical);
							aoe.Add((AbstractDbRowEntity)itemEntity);
						}
					}
				}
				else
				{
					ReadData(dt, target);
				}
			}
		}


		private void ReadCompositeProperties(AbstractDbRowEntity rowEntity)
		{
            foreach (string compositePropertyName in rowEntity.CompositeStorablePropertyNames)
            {
                PropertyInfo propInfo;
                object owner;

                rowEntity.FindPropertyOrThrow(compositePropertyName,
                                              out propInfo, out owner);

                var instance = ObjectUtils.CreateInstance(propInfo.PropertyType);
                if (instance is AbstractDbObjectEntity)
                {
                    var aoe = (AbstractDbObjectEntity) instance;
                    string childQuery = aoe.DefaultSelectQuery;

                    aoe.ParentEntity = rowEntity;

                    var parameters
                        = DBParamParser.GetList(childQuery, true);

                    var paramValues = new ArrayList();
                    foreach (string paramName in parameters)
                        paramValues.Add(rowEntity.GetProperty(paramName));

                    using (var instanceReader =
                        new DBReader(connection, childQuery, paramValues.ToArray()))
                    {
                        instanceReader.ReadData(aoe);
                        rowEntity.SetProperty(compositePropertyName, aoe);
                    }
                }
            }
        }

        /// <summary>
        /// Copy data from DataRow to Entity
        /// </summary>
        /// <param name="source">Source of the data</param>
        /// <param name="target">Target entity</param>
		public override void ReadData(DataRow source, IEntity target)
		{
			lock (connection)
			{
				base.ReadData(source, target);
				if (target is AbstractDbRowEntity && !dontReadComplexValues)
				{
					ReadCompositeProperties((AbstractDbRowEntity)target);
				}
				if (typeof(AbstractDbEntity).IsAssignableFrom(target.GetType()))
				{
					((AbstractDbEntity)target).SetStatus(EntityStatus.Identical);
				}
			}
		}

		/// <summary>
		/// Copy data from the first row of a DataTable to Entity
		/// </summary>
		/// <param name="source">Source of the data</param>
		/// <param name="target">Target entity</param>
		protected virtual void ReadData(DataTable source, IEntity target)
		{
			if (source == null || source.Rows.Count == 0)
			{
				return;
			}
			
			DataRow row = source.Rows[0];
			ReadData(row, target);
		}





		/// <summary>
		/// Validate the value of an unique property
		/// </summary>
		/// <param name="source"></param>
		protected virtual void ValidateUnique(IEntity source)
		{
			foreach (string propName in source.SimpleStorablePropertyNames)
			{
				if (source.IsUnique(propName))
				{
					string sqlText = "";
					IList paramsChk = null;
					IList oldParamChk = null;

					ComposeCheckUnique(propName, source, out sqlText, out paramsChk, out oldParamChk);
					object[] parameters = new object[paramsChk.Count + oldParamChk.Count];
					for (int i = 0; i < oldParamChk.Count; i++)
					{
						parameters[i] = source.GetIdenticalPropertyValue((string)oldParamChk[i]);
					}

					for (int i = 0; i < paramsChk.Count; i++)
					{
						parameters[oldParamChk.Count + i] = source.GetProperty((string)paramsChk[i]);
					}
					FixParamValue(ref parameters);
					DataTable dt = connection.GetQueryResult(sqlText, parameters);

					int nCount = int.Parse(dt.Rows[0][0].ToString());
					if (nCount != 0)
					{
						string typeName = ResourceMgr.GetRS(this.GetType(), source.GetType().Name.ToLower());
						string propertyName = ResourceMgr.GetRS(this.GetType(), propName.ToLower());
						string message = string.Format(ResourceMgr.GetRS(this.GetType(), "property_must_have_unique_value"), typeName, propertyName, source.GetProperty(propName).ToString());
						throw new PropertyValueException(propName, source, message);
					}

				}
			}
		}

		/// <summary>
		/// Compose and execute a sql query for one single entity given the
		/// status of the entity.
		/// </summary>
		/// <param name="source">the entity to write.</param>
		public override void WriteData(IEntity source)
		{
			lock (connection)
			{
				DmlStatementComposer sqlComposer = null;
				
				if (source.Status == EntityStatus.New)
				{
					sqlComposer = new DmlStatementComposer(ComposeInsert);
				}
				else if (source.Status == EntityStatus.Updated)
				{
					sqlComposer = new DmlStatementComposer(ComposeUpdate);
				}
				else if (source.Status == EntityStatus.Deleted)
				{
					sqlComposer = new DmlStatementComposer(ComposeDelete);
				}

				//execute Query
				try
				{
					if (sqlComposer != null)
					{
						this.ComposeAndExecuteSQL(connection, source, sqlComposer);
					}
				}
				catch (Exception e)
				{
					Logger.WarnException("Execute Query Failed", e);

					if (source is AbstractDbEntity)
					{
						DbRelatedValidation((AbstractDbEntity)source, e);
					}

					throw new WriteEntityFailedException(source, e);
				}


				if (source is AbstractDbRowEntity)
				{
					((AbstractDbRowEntity)source).SetStatus(EntityStatus.Identical);
				}

				foreach(string compositeStorablePropertyName 
					in source.CompositeStorablePropertyNames)
				{
					IEntity childEntity
						= (IEntity) source.GetProperty(compositeStorablePropertyName);
					childEntity.Write(this);
				}
			}
		}

		/// <summary>
		/// Additional validation after usual validations has finish
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		protected void DbRelatedValidation(AbstractDbEntity source, Exception e)
		{
			ValidateUnique(source);
				
			//Validate as Foreign Key exception
			ValidateFkConstraints(source, e);
		}

		protected void ValidateFkConstraints(AbstractDbEntity source, Exception e)
		{
			if(IsFkException(e))
			{
				string resourceName = GetFkName(source, e);
				string result = String.Empty;

				if (ObjectUtils.NotEmpty(resourceName))
				{
					resourceName += "_exception_message";
					result = String.Format(ResourceMgr.GetRS(this.GetType(), resourceName), source.ToString());

					if (result.Equals(resourceName))
					{
						result = String.Empty;
					}
				}
				
				if (ObjectUtils.IsEmpty(result))
				{
					resourceName = "fk_unknown_exception_message";
					result = ResourceMgr.GetRS(this.GetType(), resourceName);
				}
				throw new PlannedException(
					result,
					e);
			}
		}

		/// <summary>
		/// method which indicates if specified exception is the FK violation exception
		/// (FK = foreign key)
		/// </summary>
		/// <param name="e">an exception to check</param>
		/// <returns>true if FK violation, false otherwise</returns>
		protected bool IsFkException(Exception e)
		{
			if ((e.Message.StartsWith(FK_EXCEPTION_MESSAGE_START_1)
				&& e.Message.IndexOf(FK_EXCEPTION_MESSAGE_END_1) != -1)
				|| (e.Message.StartsWith(FK_EXCEPTION_MESSAGE_START_2)
				&& e.Message.IndexOf(FK_EXCEPTION_MESSAGE_END_2)!= -1))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Provides the name of the foreign key for the entity and an exception that occured.
		/// </summary>
		/// <param name="source">an entity for which exception occured</param>
		/// <param name="e">an execption that occured</param>
		/// <returns></returns>
		protected string GetFkName(AbstractDbEntity source, Exception e)
		{
			if (IsFkException(e))
			{				
				string resourceNameSuffix = string.Empty;
				// fk_2_PositionrValueColumn
				resourceNameSuffix = string.Format("fk_{0}_{1}", GetDbObject(source).ToLower().Replace("[","").Replace("]",""), GetTableName(e));
				return resourceNameSuffix;
			}
			return string.Empty;			
		}

		/// <summary>
		/// Get a table name from a FK exception message
		/// </summary>
		/// <param name="e">an FK exception</param>
		/// <returns></returns>
		protected string GetTableName(Exception e)
		{
			int eol = -1;
			string result = string.Empty;
			if (e.Message.StartsWith(FK_EXCEPTION_MESSAGE_START_1))
			{
				result = e.Message.Replace(FK_EXCEPTION_MESSAGE_START_1, "");
				eol = result.IndexOf(FK_EXCEPTION_MESSAGE_END_1);
                result = result.Substring(0, eol - 1);
				result = result.Replace("'", "").ToLower();
			}
			else if (e.Message.StartsWith(FK_EXCEPTION_MESSAGE_START_2))
			{
				result = e.Message.Replace(FK_EXCEPTION_MESSAGE_START_2, "");
				eol = result.IndexOf(FK_EXCEPTION_MESSAGE_END_2);
                result = result.Substring(0, eol - 1);
				result = result.Replace("'", "").ToLower();
			}
			return result.Trim();
		}

		/// <summary>
		/// Get a table name for the entity.
		/// </summary>
		/// <param name="entity">an entity to get a table name from</param>
		/// <returns></returns>
		protected virtual string GetTableName(IEntity entity)
		{
			return entity.GetType().Name;			
		}

		/// <summary>
		/// Create the SQL string for reading data.
		/// </summary>
		/// <returns></returns>
		protected virtual String ComposeQuery()
		{
			String theQuery = "";
			if (!IsDataInMemory)
			{
				theQuery = query;
			}
			return theQuery;
		}



		/// <summary>
		/// The method compose the primary key condition
		/// </summary>
		/// <param name="source">the source entity</param>
		/// <param name="pkWhere">out parameter wich contain part of SQL query</param>
		/// <param name="paramNames">out parameter wich contain name parameter</param>
		public void ComposePKCondition(IEntity source, out string pkWhere, ref IList paramNames, bool equalValue)
		{
			lock (connection)
			{
				StringBuilder whereSb = new StringBuilder();

				paramNames = paramNames == null ? new ArrayList() : paramNames;
				IList pkNames = (source is AbstractDbEntity) ? ((AbstractDbEntity)source).GetPkNames() : source.SimpleStorablePropertyNames;

				string operatorValue = equalValue ? " = " : " <> ";
				// parameters
				foreach (string name in pkNames)
				{
					if (whereSb.Length > 0)
					{
						whereSb.Append("   \r\n" + "AND ");
					}

					whereSb.Append(name + operatorValue);
					whereSb.Append(":PK__" + name);
					paramNames.Add(name);
				}
				pkWhere = whereSb.ToString();
			}
		}


		/// <summary>
		/// Extract database column names from the given entity.
		/// </summary>
		/// <param name="source">the entity</param>
		/// <returns></returns>
		protected IList GetDMLColumnNames(IEntity entity)
		{
			IList allNames =  entity.SimpleStorablePropertyNames;
			if (entity is AbstractDbEntity)
			{
				if (!((AbstractDbEntity)entity).IsPkUpdatable())
				{
					IList pkNames = ((AbstractDbEntity)entity).GetPkNames();
					foreach (string pkName in pkNames)
					{
						if (allNames.Contains(pkName))
							allNames.Remove(pkName);
					}
				}
			}
			return allNames;
		}

		protected virtual void ComposeAndExecuteSQL(
				IConnection connection,
				IEntity source,
				DmlStatementComposer sqlComposer)
		{
			string sqlText;
			IList paramNames, oldParamNames;

			sqlComposer(source, out sqlText, out paramNames, out oldParamNames);
			object[] parameters = new object[paramNames.Count + oldParamNames.Count];
			for (int i = 0; i < paramNames.Count; i++)
			{
				parameters[i] = source.GetProperty((string)paramNames[i]);
			}

			for (int i = 0; i < oldParamNames.Count; i++)
			{
				parameters[paramNames.Count + i] = source.GetIdenticalPropertyValue((string)oldParamNames[i]);
			}

			FixParamValue(ref parameters);
			
			connection.ExecuteCommand(sqlText, parameters);
		}



		/// <summary>
		/// Convert param[].value to DBNull.Value if it 'null'
		/// </summary>
		/// <param name="param"></param>
		protected void FixParamValue(ref object[] param)
		{
			for (int i = 0; i < param.Length; i++)
			{
				if (param[i] == null)
				{
					param[i] = DBNull.Value;
				}
				else if (param[i].GetType().Equals(typeof(int)) && ((int)param[i] == int.MinValue))
				{
					param[i] = DBNull.Value;
				}
			}
		}

		protected delegate void DmlStatementComposer
			(IEntity entity,
			out string sql,
			out IList paramNames,
			out IList oldParamNames);


		/// <summary>
		/// Generate INSERT sql statement for the target entity.
		/// </summary>
		/// <param name="entity">the target entity.</param>
		/// <param name="paramNames">The result parameter containing an array of parameter names.</param>
		/// <returns></returns>
		protected void ComposeInsert
			(IEntity entity,
			out string sql,
			out IList paramNames, out IList oldParamNames)
		{
			string dbObject = DBReader.GetDbObject(entity);
			oldParamNames = new ArrayList();
			paramNames = new ArrayList();

			StringBuilder sb = new StringBuilder();
			sb.Append("INSERT INTO " + dbObject + "\r\n");
			sb.Append("            (");

			IList columns = GetDMLColumnNames(entity);
			// columns
			foreach (string name in columns)
			{
				if (paramNames.Count > 0)
				{
					sb.Append(", ");
				}
				sb.Append("[" + name + "]");
				paramNames.Add(name);
			}
			
			sb.Append(")\r\n");
			sb.Append("     VALUES (");

			// list of column + added parameters
			for (int i = 0; i < paramNames.Count; i++)
			{
				if (i > 0)
				{
					sb.Append(", ");
				}
				string param = (string)paramNames[i];

                sb.Append(":" + param);
			}
			sb.Append(")");

			sql = sb.ToString();
		}

		/// <summary>
		/// Generates UPDATE SQL statement for the target entity.
		/// </summary>
		/// <param name="entity">the entity to update.</param>
		/// <param name="paramNames">An array of parameter names to be used values to update</param>
		/// <param name="oldParamNames">An array of parameter names to be used to identi</param>
		/// <returns></returns>
		protected void ComposeUpdate(IEntity entity,
			out string sql,
			out IList paramNames, 
			out IList oldParamNames)
		{
			string dbObject = DBReader.GetDbObject(entity);
			oldParamNames = new ArrayList();
			paramNames = new ArrayList();

			StringBuilder buf = new StringBuilder();
			buf.Append("UPDATE " + dbObject + "\r\n");
			buf.Append("   SET ");

			int i = 0;
			IList names = GetDMLColumnNames(entity);

			foreach (string name in names)
			{
				if (paramNames.Count > 0)
				{
					buf.Append(",\r\n" + "       ");
				}
				buf.Append(name + " = ");
                buf.Append(":" + name);
				paramNames.Add(name);
				i++;
			}
			buf.Append("\r\n");
			buf.Append(" WHERE ");

			string pkWhere;
			ComposePKCondition(entity, out pkWhere, ref oldParamNames, true);
			buf.Append(pkWhere);

			sql = buf.ToString();
		}

		/// <summary>
		/// Generates a DELETE SQL statement for the target entity.
		/// </summary>
		/// <param name="entity">the entity to delete</param>
		/// <param name="paramNames">An array of parameter names to be used the values to delete</param>
		/// <returns>the sql statement.</returns>
		protected void ComposeDelete(
			IEntity entity,
			out string sql,
			out IList paramNames, 
			out IList oldParamNames)
		{

			string dbObject = DBReader.GetDbObject(entity);
			oldParamNames = new ArrayList();
			paramNames = new ArrayList();

			StringBuilder buf = new StringBuilder();
			buf.Append("DELETE");
			buf.Append("  FROM " + dbObject + "\r\n");
			buf.Append(" WHERE ");

			string pkWhere;
			ComposePKCondition(entity, out pkWhere, ref paramNames, true);
			buf.Append(pkWhere);

			sql = buf.ToString();
		}



		/// <summary>
		/// Compose the SQL text for check unique a property before updating
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="output_chkSql"></param>
		/// <param name="output_params"></param>
		protected void ComposeCheckUnique(string propertyName, IEntity entity,
			out string sql,
			out IList paramNames,
			out IList oldParamNames
			)
		{
			string dbObject = DBReader.GetDbObject(entity);
			oldParamNames = new ArrayList();
			paramNames = new ArrayList();
			
			StringBuilder sb = new StringBuilder();
			sb.Append("SELECT COUNT(1) FROM " + dbObject + "\r\n");
			sb.Append(" WHERE ");

			string pkWhere;
			ComposePKCondition(entity, out pkWhere, ref oldParamNames, false);		
			sb.Append(pkWhere);
			sb.Append("\r\n");
			if(ObjectUtils.NotEmpty(pkWhere))
			{
				sb.Append("AND\r\n");
			}
			sb.Append(propertyName + " = :" + propertyName);
			paramNames.Add(propertyName);
			sql = sb.ToString();
		}


		private static string GetDbObject(IEntity entity) 
		{
			string dbObject = 
				entity is AbstractDbEntity
                    ? ((AbstractDbEntity) entity).DbObject
                    : entity.GetType().Name;

          return String.Format("[{0}]", dbObject);
		}


		protected string ComposeDataStructureQuery(IEntity entity)
		{
			string dbObject = DBReader.GetDbObject(entity);
			StringBuilder buf = new StringBuilder();

			string columns = ObjectUtils.ComposeWithSeparator(entity.SimpleStorablePropertyNames, ",");

			buf.Append("SELECT TOP 1 " + columns + "\r\n");
			buf.Append("  FROM " + dbObject + "\r\n");
			return buf.ToString();
		}



		public override void GetEmptyDataTable(ref DataTable dt, IEntity entity)
		{
			lock (connection)
			{
				string query = ComposeDataStructureQuery(entity);
				dt = this.connection.GetQueryResult(query);

				dt.TableName = entity.GetType().Name;
				dt.Rows.Clear();
				if (typeof(AbstractEntity).IsAssignableFrom(entity.GetType()))
				{
					PropertyInfo[] propInfos = ((AbstractEntity)entity).GetExtraDataColumns();
					foreach (PropertyInfo propInfo in propInfos)
					{
						DataColumn column = new DataColumn(propInfo.Name, propInfo.PropertyType);
						dt.Columns.Add(column);
					}
				}
			}
		}

		protected static object ConvertPropertyToValue(PropertyInfo property, object value)
		{
			if (property.PropertyType.IsAssignableFrom(typeof(IEnumerable))
				&& value.GetType().Equals(typeof(int)))
			{
				return 0;
			}
			return value;
		}

		protected static object ConvertValueToProperty(PropertyInfo property, object value)
		{
			return value;
		}

		/// <summary>
		/// Read the count of the rows from database
		/// </summary>
		/// <returns></returns>
		public int ReadRowsCount() 
		{
			string theQuery = ComposeQuery();
			int iFrom = IndexOfTopLevel(theQuery, "FROM");
			string fromPart = theQuery.Substring(iFrom);
			int iOrder = IndexOfTopLevel(fromPart, "ORDER BY");
			if (iOrder >= 0)
			{
				fromPart = fromPart.Substring(0, iOrder);
			}
			string countQuery = String.Format("{0}{1}", "SELECT Count(*) AS RowsCount ",
				fromPart);
			DataTable dt = connection.GetQueryResult(countQuery, param);
			return (int) dt.Rows[0][0];
		}

		private static int IndexOfTopLevel(string text, string keyword)
		{
			int depth = 0;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '(') depth++;
				else if (c == ')') depth--;
				else if (depth == 0
					&& String.Compare(text, i, keyword, 0, keyword.Length, StringComparison.OrdinalIgnoreCase) == 0
					&& (i == 0 || !IsWordChar(text[i - 1]))
					&& (i + keyword.Length >= text.Length || !IsWordChar(text[i + keyword.Length])))
				{
					return i;
				}
			}
			return -1;
		}

		private static bool IsWordChar(char c)
		{
			return Char.IsLetterOrDigit(c) || c == '_' || c == '[' || c == ']';
		}

	}
}

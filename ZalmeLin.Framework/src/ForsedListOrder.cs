/*
 * Computes the next value for an ordering column by reading the column's current maximum plus one
 * from a table. Nothing is stored, so each call only reads.
 */
using System;
using System.Data;

namespace ZalmeLin.Framework
{
	public class ForsedListOrder
	{
		IConnection connection;
		string tableName;
		string columnName;

		public ForsedListOrder(IConnection connection, string tableName, string columnName)
		{
			this.connection = connection;
			this.tableName = tableName;
			this.columnName = columnName;
		}

		public int GetNextValue()
		{
			// An empty table makes MAX return NULL, which falls into the DBNull branch and gives
			// 0. If the existing maximum is 9, the result is 10.
			DataTable result = connection.GetQueryResult(ComposeSelect());
			if(result.Rows.Count == 0)
			{
				return 0;
			}
			else
			{
				if(result.Rows[0][0] == DBNull.Value)
				{
					return 0;
				}
				else
				{
					return (int) result.Rows[0][0];
				}
			}
		}
		protected string ComposeSelect()
		{
			System.Text.StringBuilder composer = new System.Text.StringBuilder();
			composer.Append("   SELECT MAX(" + columnName + ") + 1\r\n");
			composer.Append("     FROM "  + tableName     + "\r\n");
			return composer.ToString();
		}
	}
}

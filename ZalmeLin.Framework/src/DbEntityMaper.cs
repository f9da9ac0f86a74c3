/*
 * Extends the entity mapping settings with a query text and a connection identifier, both stored
 * as given without checks.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.Syncronization;

namespace ZalmeLin.Framework
{
	public class DbEntityMaper : EntityMaper
	{
		protected string query;
		protected string connectionId;

		public DbEntityMaper()
		{
		}

		public string Query
		{
			get { return this.query; }
			set { this.query = value; }
		}

		public string ConnectionId
		{
			get { return this.connectionId; }
			set { this.connectionId = value; }
		}
	}
}

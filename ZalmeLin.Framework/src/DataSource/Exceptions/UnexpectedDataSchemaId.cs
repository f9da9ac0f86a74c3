/*
 * Raised when a loaded data source names a different schema than the one requested.
 */
using System;

namespace ZalmeLin.Framework.DataSource.Exceptions
{
	public class UnexpectedDataSchemaId : Exception
	{
		public UnexpectedDataSchemaId(string id, string expectedId)
			: base(string.Format("Unexpected data schema id {0}, expected {1}.", id, expectedId) ){

		}
	}
}

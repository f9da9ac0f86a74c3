/*
 * Stand-in for the Jet OLE DB provider's exception. Its message is Jet's English text where the
 * program reads it (relationship and duplicate-value errors), otherwise SQLite's own message.
 */
using System;
using System.Data.Common;

namespace Stub.Jet.OleDb
{
	[Serializable]
	public class OleDbException : DbException
	{
		public OleDbException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}

using System;
using System.Collections;

using ZalmeLin.Framework;
using ZalmeLin.Framework.BusinessLogic;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// Counts the errors and reports found while the CSV rows are converted, grouped by kind and
	/// values, and gives them as the lines of the data assessment. A mandatory value that can't be
	/// read is critical: the import can't go on.
	/// </summary>
	public class ErrorStatistic
	{
		private int allRecordsCount = 0;
		private ArrayList keys = new ArrayList();
		private Hashtable counts = new Hashtable();
		private Hashtable firstErrors = new Hashtable();

		public event EventHandler CriticalError;

		public ErrorStatistic()
		{
		}

		/// <summary>
		/// Number of CSV rows read.
		/// </summary>
		public int AllRecordsCount
		{
			get { return allRecordsCount; }
			set { allRecordsCount = value; }
		}

		public void AddError(BaseErrorContainer error)
		{
			string key = error.GetType().Name + "|" + string.Join("|", error.Values);
			if (!counts.Contains(key))
			{
				keys.Add(key);
				counts[key] = 0;
				firstErrors[key] = error;
			}
			counts[key] = (int)counts[key] + 1;

			if (error is MandatoryFailedError && CriticalError != null)
			{
				CriticalError(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// One line for the rows read, then one line per kind of error with its count and values.
		/// </summary>
		public string[] GetStatistics()
		{
			string[] result = new string[keys.Count + 1];
			result[0] = string.Format(ResourceMgr.GetRS(GetType(), "#csv_records_read"), allRecordsCount);
			for (int i = 0; i < keys.Count; i++)
			{
				BaseErrorContainer error = (BaseErrorContainer)firstErrors[keys[i]];
				object[] args = new object[error.Values.Length + 1];
				args[0] = counts[keys[i]];
				error.Values.CopyTo(args, 1);
				result[i + 1] = string.Format(ResourceMgr.GetRS(GetType(), "#" + error.GetType().Name), args);
			}
			return result;
		}
	}
}

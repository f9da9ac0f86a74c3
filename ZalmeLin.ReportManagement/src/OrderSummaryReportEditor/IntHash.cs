/*
 * Wraps a Hashtable so that every key reads as an int, with missing keys reading as zero.
 */
namespace ZalmeLin.ReportManagement.OrderSummaryReportEditor
{
	using System.Collections;

	/// <summary>
	/// Provides an int typed hashtable
	/// </summary>
	public class IntHash
	{
		private Hashtable hashtable = new Hashtable();

		public IntHash()
		{
		}

		public void Reset()
		{
			hashtable.Clear();
		}

		public int this[object key] 
		{
			get
			{
				// A missing key is stored as 0 on first read, so later reads and ++ start from
				// zero.
				object val = hashtable[key];
				if (val==null) 
				{
					val = 0;
					hashtable[key] = val;
				}
				return (int) val;
			}
			set
			{
				hashtable[key] = value;
			}
		}
	}
}

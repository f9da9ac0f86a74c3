/*
 * Wraps a Hashtable so that every key reads as a double, with missing keys reading as zero.
 */
namespace ZalmeLin.ReportManagement.OrderSummaryReportEditor
{
	using System.Collections;

	/// <summary>
	/// Provides a double typed hashtable
	/// </summary>
	public class DoubleHash
	{
		private Hashtable hashtable = new Hashtable();

		public DoubleHash()
		{
		}

		public void Reset()
		{
			hashtable.Clear();
		}

		public double this[object key] 
		{
			get
			{
				// A missing key is stored as 0.0 on first read, so later reads and += start from
				// zero.
				object val = hashtable[key];
				if (val==null) 
				{
					val = (double)0;
					hashtable[key] = val;
				}
				return (double) val;
			}
			set
			{
				hashtable[key] = value;
			}
		}
	}
}

namespace ZalmeLin.ReportManagement
{
	using System;

	/// <summary>
	/// Date helpers of the report filters.
	/// </summary>
	public class DateTimeUtils
	{
		/// <summary>
		/// The next day, or DateTime.MaxValue where the next day is past it.
		/// </summary>
		public static DateTime SafeAddDay(DateTime date)
		{
			if (date.Date >= DateTime.MaxValue.Date)
			{
				return DateTime.MaxValue;
			}
			return date.AddDays(1);
		}
	}
}

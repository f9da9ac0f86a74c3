using System;

namespace ZalmeLin.Framework.BusinessLogic
{
	/// <summary>
	/// An error found in data, with the values that describe it (names of properties, columns and
	/// the like). Errors of one type with equal values are of one kind.
	/// </summary>
	public abstract class BaseErrorContainer
	{
		private string[] values;

		protected BaseErrorContainer(params string[] values)
		{
			this.values = values;
		}

		public string[] Values
		{
			get { return values; }
		}
	}
}

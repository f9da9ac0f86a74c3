/*
 * Turns test-mode values into display text for the combo box.
 */
using System;
using ZalmeLin.Framework.Binding.ControlsRender;

namespace ZalmeLin.ProductManagement.SecureServiceProviders
{
	/// <summary>
	/// Summary description for SspTestModeRender.
	/// </summary>
	public class SspTestModeRender : ControlRender
	{
		private readonly string oldString = "all transaction ";
		private readonly string newString = "all transactions ";
		/// <summary>
		/// Non-strings, null included, give an empty string. "all transaction " becomes "all
		/// transactions ". Plural text stays untouched because the trailing space must match.
		/// </summary>
		public override string GetText(object obj)
		{
			if (obj is string)
			{
				string tmp = (string) obj;
				if (tmp.IndexOf(oldString) != -1)
				{
					tmp = tmp.Replace(oldString,newString);
				}
				return tmp;
			}
			return string.Empty;
		}

		public SspTestModeRender()
		{
		}
	}
}

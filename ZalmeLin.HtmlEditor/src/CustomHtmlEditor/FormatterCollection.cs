using System;
using System.Collections;
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor
{
	/// <summary>
	/// All the formatters
	/// </summary>
	public class FormatterCollection
	{
		private readonly Hashtable formatters = new Hashtable();

		public FormatterCollection()
		{
			formatters.Add(new Control(), "SelectAll");
		}

		/// <summary>
		/// Register the formatter for control
		/// </summary>
		/// <param name="control"></param>
		/// <param name="formatter"></param>
		public void AddFormatter(Control control, AbstractDataFormatter formatter)
		{
			if (control == null)
			{
				return;
			}

			if (!formatters.Contains(control))
			{
				formatters.Add(control, formatter);
			}
		}
	}
}

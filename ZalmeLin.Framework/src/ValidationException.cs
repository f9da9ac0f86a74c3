using System;
using System.Windows.Forms;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown when data entered by the user is not valid.
	/// </summary>
	public class ValidationException : PlannedException
	{
		private Control control;

		public ValidationException(string message) : base(message)
		{
		}

		public ValidationException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public ValidationException(Exception innerException) : base(innerException.Message, innerException)
		{
		}

		public ValidationException(string message, Control control) : base(message)
		{
			this.control = control;
		}

		/// <summary>
		/// The control holding the invalid value, if known.
		/// </summary>
		public Control Control
		{
			get
			{
				return control;
			}
		}
	}
}

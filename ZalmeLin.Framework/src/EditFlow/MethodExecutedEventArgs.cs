using System;

namespace ZalmeLin.Framework.EditFlow
{

	/// <summary>
	/// Параметры события, информирующего о вызове метода.
	/// </summary>
	public class MethodExecutedEventArgs : EventArgs
	{
		private string methodName;

		public MethodExecutedEventArgs(string methodName)
		{
			this.methodName = methodName;
		}

		public string MethodName
		{
			get  { return methodName;  }
		}
	}
}

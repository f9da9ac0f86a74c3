/*
 * Reports an exception raised during a named editor operation; both values are fixed in the
 * constructor and read-only afterwards.
 */
using System;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor
{
	public class HtmlExceptionEventArgs : EventArgs
	{
		private string _operation; 
		private Exception _exception;

		public HtmlExceptionEventArgs(string operation, Exception exception)
		{
			_operation=operation;
			_exception=exception;
		}

		public string Operation {get {return _operation;}}
		public Exception ExceptionObject {get {return _exception;}}
	}
}

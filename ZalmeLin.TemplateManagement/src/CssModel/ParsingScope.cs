/*
 * Temporarily replaces the static error sink used during CSS parsing. Construction installs the
 * given sink and Dispose restores the previous one, so nested scopes must be disposed in reverse
 * order, as using blocks do.
 */
using System;
using ZalmeLin.TemplateManagement.CssModel.ParsingErrorHandlers;

namespace ZalmeLin.TemplateManagement.CssModel
{
	public class ParsingScope:IDisposable
	{
		public static IConvertErrors CurrentConverterErrors
		{
			get { return currentConverterErrors; }
		}

		static IConvertErrors currentConverterErrors=new NoopConvertErrors();
		IConvertErrors prevConvertError;

		public ParsingScope(IConvertErrors convertErrors)
		{
			prevConvertError=currentConverterErrors;
			currentConverterErrors=convertErrors;
		}

		#region IDisposable Members

		public void Dispose()
		{
			currentConverterErrors=prevConvertError;
		}

		#endregion
	}
}

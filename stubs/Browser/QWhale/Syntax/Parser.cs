/*
 * Stand-in for the QWhale syntax-highlighting editor (namespace QWhale.Syntax): the lexer of
 * QWhale.Editor.SyntaxEdit. The scheme is kept; the stand-in does not highlight.
 */
namespace QWhale.Syntax
{
	public class Parser
	{
		private int defaultState;
		private string xmlScheme;

		public int DefaultState
		{
			get { return defaultState; }
			set { defaultState = value; }
		}

		public string XmlScheme
		{
			get { return xmlScheme; }
			set { xmlScheme = value; }
		}
	}
}

/*
 * Stand-in for the QWhale syntax-highlighting editor (namespace QWhale.Editor), used by the HTML
 * editor's source tab: a plain multi-line TextBox; the highlighting settings are kept and not drawn.
 */
using System.ComponentModel;
using System.Windows.Forms;
using QWhale.Syntax;

namespace QWhale.Editor
{
	/// <summary>
	/// A multi-line TextBox that takes Return and Tab and scrolls both ways; BorderStyle is mapped
	/// onto the TextBox border, any value but None or FixedSingle giving Fixed3D.
	/// </summary>
	public class SyntaxEdit : TextBox
	{
		#region constructors

		public SyntaxEdit()
		{
			Multiline = true;
			AcceptsReturn = true;
			AcceptsTab = true;
			ScrollBars = ScrollBars.Both;
			selection = new EditSelection(this);
		}

		public SyntaxEdit(IContainer container) : this()
		{
			container.Add(this);
		}

		#endregion

		#region fields

		private readonly EditSelection selection;
		private readonly EditBraces braces = new EditBraces();
		private readonly EditGutter gutter = new EditGutter();
		private readonly EditHyperText hyperText = new EditHyperText();
		private readonly EditMargin margin = new EditMargin();
		private readonly EditPages pages = new EditPages();
		private readonly EditSpelling spelling = new EditSpelling();
		private Parser lexer;
		private EditBorderStyle borderStyle = EditBorderStyle.Fixed3D;

		#endregion

		#region properties

		public new EditBorderStyle BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				base.BorderStyle = value == EditBorderStyle.None ? System.Windows.Forms.BorderStyle.None
					: value == EditBorderStyle.FixedSingle ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D;
			}
		}

		public EditSelection Selection
		{
			get { return selection; }
		}

		public EditBraces Braces
		{
			get { return braces; }
		}

		public EditGutter Gutter
		{
			get { return gutter; }
		}

		public EditHyperText HyperText
		{
			get { return hyperText; }
		}

		public new EditMargin Margin
		{
			get { return margin; }
		}

		public EditPages Pages
		{
			get { return pages; }
		}

		public EditSpelling Spelling
		{
			get { return spelling; }
		}

		public Parser Lexer
		{
			get { return lexer; }
			set { lexer = value; }
		}

		#endregion
	}
}

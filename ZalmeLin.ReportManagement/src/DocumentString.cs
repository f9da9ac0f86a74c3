/*
 * Holds a piece of report text and its alignment. The defaults are empty text aligned left, and
 * the second constructor sets both values.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.ReportManagement {
	/// <summary>
	/// Summary description for DocumentString.
	/// </summary>
	public class DocumentString {
		string text = string.Empty;
		TextAlignment alignment = TextAlignment.Left;

		public DocumentString() {
		}

		/// <summary>
		/// No check is made here, so a null text is stored as given.
		/// </summary>
		public DocumentString(string text, TextAlignment alignment) {
			this.text = text;
			this.alignment = alignment;
		}

		public string Text {
			get { return text; }
			set { text = value; }
		}

		public TextAlignment Alignment {
			get { return alignment; }
			set { alignment = value; }
		}
	}
}

/*
 * Carries the formatting found at the editor selection to listeners: the toolbar action concerned,
 * its on or off state, and font and colour values. All properties are plain settable fields with
 * no checks, so whoever raises the event fills in whichever apply.
 */
using System;
using ZalmeLin.HtmlEditor.CustomHtmlEditor.Actions;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor
{
	public class FormatSelectionChangedEventArgs : EventArgs
	{
		private AbstractToolBarAction action;
		private bool state;

		/// <summary>
		/// Font holds a font object while FontName and FontSize hold similar data separately;
		/// nothing here keeps them in step.
		/// </summary>
		private System.Drawing.Font font;

		private string fontName;
		private int fontSize;
		private int foreColor;
		private int backColor;

		public FormatSelectionChangedEventArgs()
		{
		}

		public ZalmeLin.HtmlEditor.CustomHtmlEditor.Actions.AbstractToolBarAction Action
		{
			get
			{
				return action;
			}
			set
			{
				action = value;
			}
		}

		public bool State
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}

		public System.Drawing.Font Font
		{ 
			get
			{
				return font;
			}
			set
			{
				font = value;
			}
		} 
    
		public int ForeColor
		{ 
			get
			{
				return foreColor;
			}
			set
			{
				foreColor = value;
			}
		} 

		public int BackColor
		{ 
			get
			{
				return backColor;
			}
			set
			{
				backColor = value;
			}
		} 

		public string FontName
		{ 
			get
			{
				return fontName;
			}
			set
			{
				fontName = value;
			}
		} 

		public int FontSize
		{ 
			get
			{
				return fontSize;
			}
			set
			{
				fontSize = value;
			}
		} 
	}
}

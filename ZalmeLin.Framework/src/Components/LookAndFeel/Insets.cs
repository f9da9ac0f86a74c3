using System;

namespace ZalmeLin.Framework.Components.LookAndFeel
{
	/// <summary>
	/// Space left around a content: left, top, right and bottom.
	/// </summary>
	public class Insets
	{
		private int left;
		private int top;
		private int right;
		private int bottom;

		public Insets(int left, int top, int right, int bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		public int Left
		{
			get { return left; }
		}

		public int Top
		{
			get { return top; }
		}

		public int Right
		{
			get { return right; }
		}

		public int Bottom
		{
			get { return bottom; }
		}

		/// <summary>
		/// The space left and right together.
		/// </summary>
		public int Width
		{
			get { return left + right; }
		}

		/// <summary>
		/// The space above and below together.
		/// </summary>
		public int Height
		{
			get { return top + bottom; }
		}
	}
}

// Stand-in for the enumerations of Janus.Windows.UI.Tab (commercial library, not available).
using System;

namespace Janus.Windows.UI.Tab
{
	public enum PageBorder
	{
		None,
		Dashed,
		Etched
	}

	public enum TabStripAlignment
	{
		Top,
		Bottom
	}

	public enum TabVisualStyle
	{
		Default,
		Standard,
		Office2003,
		OutlookPanel,
		VS2005,
		VisualStudio2005
	}

	public enum TextOrientation
	{
		Horizontal,
		Vertical
	}

	/// <summary>
	/// The tab size modes. UITab.SizeMode takes the Windows Forms value, which the code names both
	/// here and as System.Windows.Forms.TabSizeMode.
	/// </summary>
	public sealed class TabSizeMode
	{
		public const System.Windows.Forms.TabSizeMode Normal = System.Windows.Forms.TabSizeMode.Normal;
		public const System.Windows.Forms.TabSizeMode Fixed = System.Windows.Forms.TabSizeMode.Fixed;

		private TabSizeMode()
		{
		}
	}
}

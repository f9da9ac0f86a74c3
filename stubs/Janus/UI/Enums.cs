// Stand-in for the enumerations of the Janus.Windows.UI library (commercial, not available):
// the values the project's code names, for the plain Windows Forms stand-in controls.
using System;

namespace Janus.Windows.UI
{
	public enum InheritableBoolean
	{
		Default,
		True,
		False
	}

	public enum TriState
	{
		Empty,
		True,
		False
	}

	public enum AlphaMode
	{
		Opaque,
		Transparent,
		UseAlpha
	}

	public enum Appearance
	{
		Normal,
		Flat,
		FlatBorder,
		FlatBorderless,
		Office2003
	}

	public enum BackgroundGradientMode
	{
		None,
		Horizontal,
		Vertical,
		Diagonal,
		ForwardDiagonal,
		GlassTop
	}

	public enum BackgroundImageDrawMode
	{
		Tile,
		Center,
		CenterBottom,
		Fill,
		Fit,
		Stretch,
		TileFlipXY
	}

	public enum BorderStyle
	{
		None,
		FixedSingle,
		Flat,
		Solid
	}

	public enum VisualStyle
	{
		Standard,
		OfficeXP,
		Office2003,
		Office2007,
		VS2005
	}
}

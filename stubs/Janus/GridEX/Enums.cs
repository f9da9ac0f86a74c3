// Stand-in for the enumerations of Janus.Windows.GridEX (commercial library, not available).
using System;

namespace Janus.Windows.GridEX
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

	public enum Appearance
	{
		Standard,
		Flat,
		NonTransparent
	}

	public enum BorderStyle
	{
		None,
		FixedSingle,
		Flat,
		Solid
	}

	public enum ButtonAppearance
	{
		Default,
		Regular,
		Button,
		Custom,
		Flat,
		FlatBorderless
	}

	public enum ColumnType
	{
		Text,
		Image,
		CheckBox
	}

	/// <summary>
	/// Only two operators here; the library enumeration also has others, such as greater-than and
	/// less-than comparisons, which this stub cannot name.
	/// </summary>
	public enum ConditionOperator
	{
		Equal,
		NotEqual
	}

	public enum ControlThemedAreas
	{
		None,
		Default,
		Border,
		Button,
		ButtonControl,
		ButtonFace,
		Buttons,
		ButtonsOnly,
		ComboBox,
		ControlBorder,
		EditControl,
		ExplorerBar,
		FormattedCellControl,
		NonClientAndEdit,
		NoneOfflice2003,
		Office2003Empty,
		TextBox,
		ThirdParty,
		ToolTip,
		ToolkitThemedEditBorder,
		UseStyles
	}

	public enum FitColumnsMode
	{
		NoFit,
		SizingColumns
	}

	public enum GridLineStyle
	{
		Solid,
		Dotted
	}

	public enum GridLines
	{
		Default,
		None,
		Horizontal,
		Vertical,
		Both
	}

	public enum GroupMode
	{
		Expanded,
		Collapsed
	}

	public enum GroupRowVisualStyle
	{
		UseControlStyle,
		Outlook,
		UseGroupRowFormatStyle
	}

	public enum HideSelection
	{
		Highlight,
		HighlightInactive
	}

	public enum NumericEditFormatMask
	{
		Default,
		Currency
	}

	public enum NumericEditMode
	{
		Value,
		PositiveInteger,
		Scroller
	}

	public enum NumericEditValueType
	{
		Double,
		Int32,
		Byte_short,
		Currency,
		Percentage,
		Scale
	}

	public enum RowType
	{
		Record,
		GroupHeader,
		NewRecord
	}

	public enum ScrollBars
	{
		Automatic,
		None
	}

	public enum SelectionMode
	{
		SingleSelection,
		MultipleSelection
	}

	public enum SortOrder
	{
		Ascending,
		Descending
	}

	public enum TextAlignment
	{
		Near,
		Center,
		Far,
		Left
	}

	public enum ThemedArea
	{
		None,
		All
	}

	public enum VisualStyle
	{
		Standard,
		Office2003,
		VS2005
	}

	public enum View
	{
		TableView,
		CardView
	}
}

/*
 * Describes a span change along one axis; the new value may be undefined.
 */
using System;

namespace ZalmeLin.TemplateManagement.LayoutControl
{
	/// <summary>
	/// Summary description for SpanChangedEventArgs.
	/// </summary>
	public class SpanChangedEventArgs: EventArgs
	{
		private DimensionDirection dimensionDirection;
		private int value;
		private bool valueDefined;

		public SpanChangedEventArgs(DimensionDirection dimensionDirection, int value, bool valueDefined): base()
		{
			this.dimensionDirection = dimensionDirection;
			this.value = value;
			this.valueDefined = valueDefined;
		}

		public DimensionDirection DimensionDirection
		{get{return this.dimensionDirection;}}

		public int Value
		{get{
				if(!ValueDefined)
					return 0;
				return this.value;
			}}

		public bool ValueDefined
		{get{
				return this.valueDefined;
			}}
	}
}

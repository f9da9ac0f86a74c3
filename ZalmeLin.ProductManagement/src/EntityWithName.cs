using System;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// A catalogue row that has a name. The derived rows declare the Name property over this field.
	/// </summary>
	public class EntityWithName : DbRowEntity
	{
		protected string name;

		public EntityWithName()
		{
		}

		/// <summary>
		/// The row is shown (in lists, combo boxes, questions) by its name.
		/// </summary>
		public override string ToString()
		{
			return name;
		}
	}
}

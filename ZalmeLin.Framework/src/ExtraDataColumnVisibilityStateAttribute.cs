using System;
using ZalmeLin.Framework.CommonUtils;


namespace ZalmeLin.Framework
{
	/// <summary>
	/// Attribute which indicates if the propery should be visible in extra columns of the view of the
	/// array entity.
	/// 
	/// Default value = ExtraDataColumnVisibilityState.Default
	/// </summary>
	public class ExtraDataColumnVisibilityStateAttribute : Attribute
	{
		private ExtraDataColumnVisibilityState visibility = ExtraDataColumnVisibilityState.Default;


		public ExtraDataColumnVisibilityStateAttribute(ExtraDataColumnVisibilityState visibility)
		{
			this.visibility = visibility;
		}

		public ExtraDataColumnVisibilityState Visibility 
		{
			get
			{
				return visibility;
			}
			set 
			{
				this.visibility = value;
			}
		}
	}
}

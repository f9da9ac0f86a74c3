using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	/// <summary>
	/// Value of an "Edit Box" option: the text the shop's customer starts from.
	/// </summary>
	public class TextOptionEntity : AbstractProductOptionValueEntity
	{
		protected string defaultText;

		public override Type OptionEditorType
		{
			get { return typeof(TextOptionEditorTask); }
		}

		public string DefaultText
		{
			get { return defaultText; }
			set { defaultText = value; }
		}

		public override IList OptionValues
		{
			get
			{
				return CollectionUtils.EmptyArrayList;
			}
		}
	}
}

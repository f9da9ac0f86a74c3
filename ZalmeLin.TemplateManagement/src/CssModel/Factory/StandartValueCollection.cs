/*
 * List of the allowed string values for an attribute, with Contains and a copy for callers.
 * Default is computed on its first read and cached. That first read also inserts an empty entry at
 * position 0 of the list, and later readers of the list see it.
 */
using ZalmeLin.Framework.EntityFlow;
using DhtmlEditor.CssEditor.Parsers;
using System.Collections;

namespace ZalmeLin.TemplateManagement.CssModel.Factory
{
	/// <summary>
	/// Summary description for StandartValueCollection.
	/// </summary>
	public class StandartValueCollection:ListEntityObject, IStandartValueCollection
	{
		private string defaultValue = null;
		public StandartValueCollection():base(typeof(string), false)
		{
		}

		public string Default
		{
			get
			{
				if (defaultValue == null)
				{
					base.InternalInsert(0, string.Empty);
					if (this.Count > 0)
					{
						defaultValue = ParserUtils.NormalizeString((string)base.InternalGetItem(0));
					}
					else
					{
						defaultValue = string.Empty;
					}
				}
				return defaultValue;
			}
		}
		public bool Contains(string value)
		{
			return this.InternalContains(value);
		}
		public IList CreateCopy()
		{
			return new ArrayList(this.CollectionContent);
		}
	}
}

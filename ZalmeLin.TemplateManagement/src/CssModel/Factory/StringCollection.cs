using System;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.TemplateManagement.CssModel.Factory
{
	/// <summary>
	/// коллекция строк
	/// </summary>
	public class StringCollection:ListEntityObject
	{
		public StringCollection():base(typeof(string), false)
		{
		}
		/// <summary>
		/// Возвращает единственный элемент коллекции.
		/// Если количество элементов не 1 - инициирует исключение
		/// </summary>
		public string Single
		{
			get
			{
				if (this.Count != 1)
				{
					throw new InvalidOperationException(string.Format("Invalid items count {0}", this.Count));
				}
				return (string)this.InternalGetItem(0);
			}
		}
	}
}

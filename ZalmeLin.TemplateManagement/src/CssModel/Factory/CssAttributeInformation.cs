/*
 * With no child names the built attribute is left as is. Otherwise the attribute is treated as a
 * composite, and each named child is created through the factory and added in listed order.
 */
namespace ZalmeLin.TemplateManagement.CssModel.Factory
{
	/// <summary>
	/// Фабрика, создающая объекты атрибутов. Используется для создания
	/// композитных объектов.
	/// </summary>
	public class CssAttributeInformation:AbstractCssAttributeInformation
	{
		public CssAttributeInformation()
		{
		}

		protected override void Configure()
		{
			if (this.ChildrenAttributeNames.Count == 0)
			{
				return;
			}
			try
			{
				Attributes.AbstractCompositeCssAttribute composite = (Attributes.AbstractCompositeCssAttribute)CurrentCssAttribute;
				foreach(string childrenHtmlName in this.ChildrenAttributeNames)
				{
					ICssAttribute attr = this.CreateChildren(childrenHtmlName);
					composite.Children.Add(attr);
				}
			}
			catch
			{
				throw;
				
			}
		}
	}
}

using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.TemplateManagement.CssModel.Factory
{
	/// <summary>
	/// Фабрика объектов атрибутов.
	/// </summary>
	public class CssAttributeFactory:AbstractDictionaryEntityObject
	{
		public CssAttributeFactory()
			: base(typeof(AbstractCssAttributeInformation), false)
		{
			EntityDumpHelper.LoadObject(this, FileUtils.RequireAttachedFile(this.GetType(), "ZalmeLin.TemplateManagement.CssModel.Factory.CssAttributeFactory.xml"));
		}
		protected override object GetItemKey(object item)
		{
			return ((ICssAttributeInformation)item).HtmlName;
		}
		
		internal ICssAttributeInformation this[string htmlName]
		{
			get
			{
				return (ICssAttributeInformation)RequireItemByKey(htmlName);
			}
		}

		private static CssAttributeFactory singletonInstance = null;
		public static CssAttributeFactory Instance
		{
			get
			{
				if (singletonInstance == null)
				{
					singletonInstance = new CssAttributeFactory();
				}
				return singletonInstance;
			}
		}
		/// <summary>
		/// Создает атрибут. Все подчиненные элементы так же создаются.
		/// </summary>
		/// <param name="cssStyleOwner">владелец атрибута</param>
		/// <param name="htmlName">Html имя атрибута</param>
		/// <returns>Созданный атрибут</returns>
		public ICssAttribute Create(CssStyle cssStyleOwner, string htmlName)
		{
			return this[htmlName].Create(cssStyleOwner);
		}
		
		/// <summary>
		/// Добавляет в указанный стиль атрибуты, отмеченные как копрневые.
		/// Атрибуты добавляются в корневую коллекцию атрибутов текущего стиля.
		/// </summary>
		/// <param name="cssStyleOwner"></param>
		public void AddRootAttributes(CssStyle cssStyleOwner)
		{
			foreach(ICssAttributeInformation attrInfo in this)
			{
				if (attrInfo.Root)
				{
					cssStyleOwner.Attributes.Add(Create(cssStyleOwner, attrInfo.HtmlName));
				}
			}
		}
	}
}

/*
 * Describes one CSS attribute kind, loaded as an entity, and builds live attribute objects from
 * it. Create uses reflection to instantiate the class named by AttributeClassName inside the
 * Attributes namespace. While the subclass's Configure adds children, that new object and its
 * owning style are exposed through CurrentCssAttribute and CurrentCssStyleOwner. Create then calls
 * Initalize and clears both fields. Setting HtmlName also recomputes ScriptingName, the camel-case
 * form used from script.
 */
using System;
using System.Text;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.TemplateManagement.CssModel.Factory
{
	/// <summary>
	/// Summary description for AbstractCssAttributeInformation.
	/// </summary>
	public abstract class AbstractCssAttributeInformation : EntityObject, ICssAttributeInformation 
	{
		private string htmlName;
		private string scriptingName;
		private string category;
		/// <summary>
		/// Relative to the Attributes namespace; subclasses replace it in their constructors.
		/// </summary>
		private string attributeClassName="EnumCssAttribute";
		private bool root=false;
		private StringCollection childrenAttributeNames = new StringCollection();
		private IStandartValueCollection standartValues = new StandartValueCollection();
		private bool initialized = false;
		
		private CssStyle currentCssStyleOwner = null;
		private ICssAttribute currentCssAttribute = null;

		public AbstractCssAttributeInformation()
		{
		}
		
		private void Initialize()
		{
			if (initialized)
			{
				return;
			}
			// Attributes whose name contains color get the standard colour list loaded once,
			// before the first attribute is built. HtmlName must be set by then, or IndexOf
			// throws.
			if (htmlName.IndexOf("color")>=0)
			{
				EntityDumpHelper.LoadObject(
					standartValues,
					FileUtils.GetAttachedFile(this.GetType(), "ZalmeLin.TemplateManagement.CssModel.Factory.StandartColors.xml"));
			}
			initialized = true;
		}

		public ICssAttribute Create(CssStyle cssStyleOwner)
		{
			Initialize();
			try
			{
				string className = String.Format("ZalmeLin.TemplateManagement.CssModel.Attributes.{0}", this.attributeClassName);
				currentCssAttribute = (ICssAttribute)ReflectionUtils.CreateObject(className, typeof(ICssAttribute));
				currentCssStyleOwner = cssStyleOwner;
				
				// Configure runs before Initalize, so children are already attached when the
				// attribute initializes itself from this information.
				Configure();
				
				currentCssAttribute.Initalize(cssStyleOwner, this);
			
				return currentCssAttribute;
			}
			finally
			{
				// Cleared even on failure, so the Current properties are null outside a Create
				// call.
				currentCssAttribute = null;
				currentCssStyleOwner = null;
			}
		}

		protected abstract void Configure();
		

		protected ICssAttribute CurrentCssAttribute
		{
			get { return currentCssAttribute; }
		}

		protected CssStyle CurrentCssStyleOwner
		{
			get{ return currentCssStyleOwner; }
		}


		public string HtmlName
		{
			get{ return htmlName; }
			set
			{
				htmlName = value;
				RefreshSciptingName();
			}
		}

		private void RefreshSciptingName()
		{
			//Некоторые свойства в CSS записыватся в дефиском или точкой,
			//а при обращении к ним с java-script необходимо их интерпретировать
			//как camel case идентефиаторы. Метод генерит camel case идентефиатор
			//по html имени css свойства 
			if (StringUtils.IsEmpty(htmlName))
			{
				scriptingName = null;
				return;
			}
			//Для свойства 'float' особый случай, в javascript свойство записывается
			//как 'styleFloat'
			if (htmlName == "float")
			{
				scriptingName = "styleFloat";
				return;
			}
			// Example: border-top-width splits into border, top and width and becomes
			// borderTopWidth; a name without hyphens is kept as is.
			string[] subnames = htmlName.Split('-');
			StringBuilder builder = new StringBuilder();
			builder.Append(subnames[0]);
			for(int i=1; i<subnames.Length; i++)
			{
				char[] chars = subnames[i].ToCharArray();
				builder.Append(Char.ToUpper(chars[0]));
				builder.Append(chars, 1, chars.Length-1);
			}
			scriptingName = builder.ToString();
		}

		public string Category
		{
			get{ return category; }
			set{ category = value; }
		}

		public string AttributeClassName
		{
			get{ return attributeClassName; }
			set{ attributeClassName = value; }
		}
		
		[PartOfCompositeEntity]
		public StringCollection ChildrenAttributeNames
		{
			get{ return childrenAttributeNames; }
		}

		[PartOfCompositeEntity]
		public IStandartValueCollection StandartValues
		{
			get{ return standartValues; }
		}

		public string ScriptingName
		{
			get { return scriptingName; }
		}

		public override string ToString()
		{
			return string.Format(htmlName);
		}

		public bool Root
		{
			get
			{
				return root;
			}
			set
			{
				this.root = value;
			}
		}

		/// <summary>
		/// Builds a fresh child through the factory by name, independent of what the owner already
		/// holds.
		/// </summary>
		protected ICssAttribute CreateChildren(string htmlName)
		{
			return CssAttributeFactory.Instance.Create(currentCssStyleOwner, htmlName);
		}
		/// <summary>
		/// Looks in the owner's existing attributes, so the named attribute must be added to the
		/// style before this one is built, or the indexer throws ArgumentOutOfRangeException.
		/// </summary>
		protected ICssAttribute RequireChildren(string htmlName)
		{
			return currentCssStyleOwner.Attributes[htmlName];
		}
	}
}

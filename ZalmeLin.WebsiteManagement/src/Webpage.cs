/*
 * One page of the site tree. A page holds its name, its pattern (through the template and its
 * PatternName), its content (the root block container) and its child pages; its parent is the
 * [ParentEntity] set by the WebpageCollection, and the website is found through the parent chain
 * (RootWebpage holds it). TransformContent builds the page data (title, the website's search title,
 * description and keywords, and the blocks' XML) and runs
 * the template's page generator on it; the local preview writes that HTML into the preview folder
 * under RelativeUri.
 */
using System;
using System.Collections;
using System.Xml;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Asynchronized;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;

namespace ZalmeLin.WebsiteManagement
{
	public class Webpage : EntityObject, IWebpage
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(Webpage));

		public static readonly string WebpageElementName = "webpage";
		public static readonly string TitleElementName = "title";
		public static readonly string HtmlExtension = ".html";

		#region Fields
		private string id;
		private string name = string.Empty;
		private string patternName = string.Empty;
		private ITemplate template = null;
		private IRootContentBlockContainer content = null;
		private WebpageCollection children;
		private Webpage parent = null;
		private Website website = null;
		#endregion

		#region Events
		public event EventHandler LocalPreviewUriChanged;
		public event EventHandler ContentChanged;
		public event EventHandler GeneratePreviewStarted;
		public event EventHandler GeneratePreviewEnded;
		#endregion

		#region Ctor
		public Webpage()
		{
			id = NamingUtils.CreateId();
			children = new WebpageCollection(this);
		}
		#endregion

		#region IWebpage
		public string Id
		{
			get { return id; }
			set { id = value; }
		}

		public string Name
		{
			get { return name; }
			set
			{
				if (name == value)
				{
					return;
				}
				name = value;
				NotifyLocalPreviewUriChanged();
			}
		}

		public string PatternName
		{
			get { return patternName; }
			set { patternName = value; }
		}

		[IgnoreStoring]
		public ITemplate Template
		{
			get { return template; }
			set
			{
				template = value;
				if (content != null)
				{
					content.Template = value;
				}
				foreach (IWebpage child in children)
				{
					child.Template = value;
				}
			}
		}

		public IWebpagePattern Pattern
		{
			get
			{
				if (template == null || StringUtils.IsEmpty(patternName))
				{
					return null;
				}
				return template.WebpagePatterns[patternName];
			}
		}

		public IRootContentBlockContainer Content
		{
			get { return content; }
			set
			{
				content = value;
				if (content != null)
				{
					content.OwnerWebpage = this;
					if (template != null)
					{
						content.Template = template;
					}
				}
			}
		}

		[PartOfCompositeEntity]
		public IWebpageCollection Children
		{
			get { return children; }
		}

		[ParentEntity]
		public Webpage ParentWebpage
		{
			get { return parent; }
			set
			{
				parent = value;
				UpdateParentDepends();
			}
		}

		public IWebpage Parent
		{
			get { return parent; }
		}

		public IWebsite Website
		{
			get { return website; }
		}

		[IgnoreStoring]
		public SharedValuesCollection SharedValues
		{
			get { return website == null ? null : website.SharedValues; }
		}

		/// <summary>
		/// The page's file name without extension: the publish name, prefixed by the parent's path
		/// below the first level, so every page of the site has its own file in one folder.
		/// </summary>
		public virtual string Path
		{
			get
			{
				if (parent == null || parent is IRootWebpage)
				{
					return PublishName;
				}
				return parent.Path + NamingUtils.Underscore + PublishName;
			}
		}

		public string PublishName
		{
			get { return name.Replace(' ', NamingUtils.Underscore); }
		}

		public string RelativeUri
		{
			get { return NamingUtils.NormalizeName(Path) + HtmlExtension; }
		}

		public int Index
		{
			get { return parent == null ? -1 : parent.Children.IndexOf(this); }
		}

		public int Level
		{
			get { return parent == null ? 0 : parent.Level + 1; }
		}

		public void Remove()
		{
			if (parent != null)
			{
				parent.Children.Remove(this);
			}
		}

		public bool Traverse(IWebpageHandler handler)
		{
			if (!handler.Handle(this))
			{
				return false;
			}
			foreach (IWebpage child in new ArrayList(children.CollectionContent))
			{
				if (!child.Traverse(handler))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Page data: the root element holds the title, the website's search information and the root
		/// block's XML; the page's and the blocks' patterns give the XSLT.
		/// </summary>
		public string TransformContent(GenerationTypes generationType)
		{
			RefreshData();
			GenerationMode mode = (generationType == GenerationTypes.LocalPreview || generationType == GenerationTypes.Draft)
				? GenerationMode.LocalPreview : GenerationMode.Publish;
			CmsGeneratorContext context = new CmsGeneratorContext((Website)Website, mode);

			XmlDocument data = XmlUtils.CreateDocument(WebpageElementName);
			XmlUtils.AppendTextElement(data.DocumentElement, TitleElementName, Name);
			XmlUtils.AppendTextElement(data.DocumentElement, "search-title", Website.WebsiteSearchTitle);
			XmlUtils.AppendTextElement(data.DocumentElement, "search-description", Website.WebsiteSearchDescription);
			XmlUtils.AppendTextElement(data.DocumentElement, "search-keywords", Website.WebsiteSearchKeywords);
			XmlUtils.AppendElement(data.DocumentElement, Content.DataToXml(context));

			ContentBlockXsltCollector collector = new ContentBlockXsltCollector();
			Content.CollectDynamicXslt(collector, generationType == GenerationTypes.ServerPage
				? ContentBlockXsltGenerationTypes.Server : ContentBlockXsltGenerationTypes.Client);

			ArrayList pagePatterns = new ArrayList();
			pagePatterns.Add(PatternName);
			IPageGenerator generator = Template.PageGenerator;
			lock (generator)
			{
				generator.Reset();
				if (collector.Result.HasChildNodes)
				{
					generator.AddExplicitTransformation(collector.Result);
				}
				return generator.Generate(data, Content.GetNamesOfUsedPatterns(), pagePatterns, generationType);
			}
		}
		#endregion

		#region Parent depends
		protected void SetWebsite(Website website)
		{
			this.website = website;
		}

		protected virtual Website FindWebsite()
		{
			// A page taken out of the map (cut) keeps its website: its copy is pasted into it.
			return parent == null ? website : (Website)parent.Website;
		}

		protected void UpdateParentDepends()
		{
			SetWebsite(FindWebsite());
			if (content != null)
			{
				content.OwnerWebpage = this;
			}
			foreach (Webpage child in children)
			{
				child.UpdateParentDepends();
			}
		}
		#endregion

		#region Editing
		public void Validate()
		{
			NamingUtils.ValidateNameChars(Name);
			if (parent != null && !parent.Children.HasUnconflictedName(this))
			{
				throw new NameAlreadyUsedException(Name);
			}
		}

		/// <summary>
		/// A page may go under this one when the location rule of this page's pattern allows the
		/// page's pattern, and this page is not the page itself or one of its sub pages.
		/// </summary>
		public bool QueryInsertWebpage(Webpage page)
		{
			if (page == null || Pattern == null || page.Pattern == null)
			{
				return false;
			}
			for (Webpage ancestor = this; ancestor != null; ancestor = ancestor.parent)
			{
				if (ancestor == page)
				{
					return false;
				}
			}
			return Pattern.LocationRule.CanHaveChildren(page.Pattern);
		}

		/// <summary>
		/// A copy of the page, its content and its sub pages, with new ids.
		/// </summary>
		public IWebpage CreateCopy()
		{
			Webpage copy = (Webpage)OperationsProperties.SimpleClone();
			copy.Id = NamingUtils.CreateId();
			copy.Template = Template;
			// The copy's blocks duplicate their media usages, so it knows the website before it is inserted.
			copy.SetWebsite(website);
			if (content != null)
			{
				copy.Content = (IRootContentBlockContainer)CopyBlock((ContentBlock)content);
				copy.Content.AfterWebpageCloned();
			}
			foreach (Webpage child in children)
			{
				copy.Children.Add(child.CreateCopy());
			}
			return copy;
		}

		private static ContentBlock CopyBlock(ContentBlock block)
		{
			ContentBlock copy = (ContentBlock)block.OperationsProperties.SimpleClone();
			if (block is ContentBlockContainer)
			{
				foreach (ContentBlock child in ((ContentBlockContainer)block).Children)
				{
					((ContentBlockContainer)copy).Children.Add(CopyBlock(child));
				}
			}
			return copy;
		}

		public void ForceContentChanged()
		{
			if (ContentChanged != null)
			{
				ContentChanged(this, EventArgs.Empty);
			}
		}

		protected void NotifyLocalPreviewUriChanged()
		{
			if (LocalPreviewUriChanged != null)
			{
				LocalPreviewUriChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		#region Preview
		public static int ParseIntParam(IDictionary queryParams, string paramName, int defaultValue)
		{
			if (queryParams == null || !queryParams.Contains(paramName) || queryParams[paramName] == null)
			{
				return defaultValue;
			}
			try
			{
				return int.Parse(queryParams[paramName].ToString());
			}
			catch (FormatException)
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Called with the query parameters of a preview URL before the page is generated for it.
		/// </summary>
		public virtual void BeforeNavigate(IDictionary queryParams)
		{
		}

		/// <summary>
		/// Called before the page is previewed in its plain form (no parameters).
		/// </summary>
		public virtual void BeforeCanonicalPreview()
		{
		}

		/// <summary>
		/// Brings the blocks' data up to date before generation.
		/// </summary>
		protected virtual void RefreshData()
		{
		}

		public Uri LocalPreviewUri
		{
			get
			{
				Website owner = (Website)Website;
				return FileUtils.UriFromFileName(owner.LocalPath.GetWebpageAbsolutePath(RelativeUri));
			}
		}

		public void GenerateLocalPreview()
		{
			GenerateLocalPreview(FileUtils.FileNameFromUri(LocalPreviewUri));
		}

		public void GenerateLocalPreview(string fileName)
		{
			Logger.Debug("GenerateLocalPreview {0} to {1}", Name, fileName);
			FileUtils.WriteTextFile(fileName, TransformContent(GenerationTypes.LocalPreview));
		}

		public void GenerateLocalPreviewAsynchronized()
		{
			AsynchronizedManager.Run(new WebpageAsynchronizedGenerate(this));
		}

		public void NotifyGeneratePreviewStarted()
		{
			if (GeneratePreviewStarted != null)
			{
				GeneratePreviewStarted(this, EventArgs.Empty);
			}
		}

		public void NotifyGeneratePreviewEnded()
		{
			if (GeneratePreviewEnded != null)
			{
				GeneratePreviewEnded(this, EventArgs.Empty);
			}
		}
		#endregion

		public override string ToString()
		{
			return Name;
		}
	}
}

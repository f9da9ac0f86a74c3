/*
 * The entity list of page descriptions owned by a WebpageFactory. It gives its entries the
 * factory's template and finds descriptions by id or pattern name.
 */
using System;
using System.Xml.Serialization;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;
using ZalmeLin.TemplateManagement;

namespace ZalmeLin.WebsiteManagement.WebsiteBuilder
{
	public class WebpageDescriptionCollection : ListEntityObject
	{
		private WebpageFactory owner;

		public WebpageDescriptionCollection(WebpageFactory owner) : base(typeof(WebpageDescription), false)
		{
			this.owner = owner;
		}

		public ITemplate Template
		{
			get
			{
				return owner.Template;
			}
		} 

		/// <summary>
		/// A linear search that returns the first match by string equality. When nothing matches it
		/// throws ArgumentException rather than returning null; the pattern-name lookup below works
		/// the same way.
		/// </summary>
		public WebpageDescription RequireWebpageDescriptionById(string id)
		{
			foreach(WebpageDescription childDescription in this)
			{
				if (childDescription.DescriptionId == id)
				{
					return childDescription;
				}	
			} 

			throw new ArgumentException("WebpageDescription with id \"" + id + "\" not found."); 
		}

		public WebpageDescription RequireWebpageDescriptionByPatternName(string patternName)
		{
			foreach(WebpageDescription childDescription in this)
			{
				if (childDescription.PatternName == patternName)
				{
					return childDescription;
				}	
			} 

			throw new ArgumentException("WebpageDescription with patternName \"" + patternName + "\" not found."); 
		}
	}
}

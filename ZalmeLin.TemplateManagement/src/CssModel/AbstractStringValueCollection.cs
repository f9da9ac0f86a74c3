/*
 * Base for collections that map attribute names to string values. Subclasses supply the indexer
 * and the name list, and this class derives the count, membership test, single-value access and a
 * space-separated text form from those two members.
 */
using System;
using System.Collections;

namespace ZalmeLin.TemplateManagement.CssModel
{
	public abstract class AbstractStringValueCollection : IStringValueCollection
	{
		public abstract string this[string htmlName]{get;}
		public abstract ICollection HtmlNames{get;}
		/// <summary>
		/// Throws unless Count is exactly one; the loop then returns the value stored under the
		/// first and only name.
		/// </summary>
		public string SingleValue
		{
			get
			{
				if(Count != 1) throw new InvalidOperationException(String.Format("AbstractStringValueCollection has {0} values. Values {1}", Count, this)); 
				foreach(string htmlName in HtmlNames)
				{
					return this[htmlName];
				}
				throw new InvalidOperationException("AbstractStringValueCollection has no values");
			}
		}
		public int Count
		{
			get{ return HtmlNames.Count; }
		}
		public virtual bool Contains(string htmlName)
		{
			foreach(string currentHtmlName in HtmlNames)
			{
				if(currentHtmlName == htmlName) return true;
			}
			return false;
		}
		public override string ToString()
		{
			ArrayList values = new ArrayList();
			foreach(string htmlName in HtmlNames)
			{
				values.Add(this[htmlName]);
			}
			return new SpaceSeparatedValues(values).ToString();
		}
	}
}

/*
 * Base class for handlers that read an order XML document through XPath and write values into
 * entities. Callers enter through HandleSingleNode or Handle, which store a clone of the current
 * node as the shared navigator and then call the subclass's PerformHandle. The lookup and copy
 * helpers evaluate their XPath against that stored node. The Writer comes from the context given
 * at construction.
 */
using System.Xml.XPath;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Integration.Orders
{
	public abstract class AbstractHandler
	{		
		private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(AbstractHandler));
		protected XPathNavigator navigator;

		public AbstractHandler(OrderParsingContext context)
		{
			this.context = context;
		}

		public void HandleSingleNode(XPathNavigator navigator, string xpath)
		{
			XPathNodeIterator nodes = navigator.Select(xpath);
			// Only the first match is handled and any further matches are ignored.
			if(!nodes.MoveNext()) 
			{
				Logger.Debug("Path not found {0}", xpath);
				return; 
			}
			Logger.Debug("Handle nodes for xpath {0}", xpath);
			Handle(nodes);
		}

		public void Handle(XPathNodeIterator nodes)
		{
			// Cloning keeps this position fixed while the caller's iterator moves on.
			navigator = nodes.Current.Clone();
			PerformHandle();
		}

		protected abstract void PerformHandle();		

		protected string GetStringValue(string xpath)
		{
			return this.GetStringValue(xpath, -1);
		}

		protected string GetStringValue(string xpath, int maxLength)
		{
			XPathNodeIterator nodes = navigator.Select(xpath);
			
			if(nodes.MoveNext())
			{
				string value = nodes.Current.Value;
				// -1 means no limit; maxLength 3 turns "ABCDE" into "ABC".
				if(maxLength > -1 && value.Length > maxLength)
				{
					value = value.Substring(0, maxLength);
				}
				Logger.Debug("GetStringValue for xpath {0} is {1}", xpath, value);
				return value;
			}
			else
			{
				Logger.Debug("GetStringValue for xpath {0} is NULL", xpath);
				// A missing node yields an empty string rather than null.
				return string.Empty;
			}
		}

		protected XPathNodeIterator GetIterator(string xpath)
		{
			return navigator.Select(xpath);
		}

		private OrderParsingContext context;

		public OrderParsingContext Context
		{
			get { return context; }
		}

		public OrderWriter Writer
		{
			get
			{
				return context.Writer;
			}
		}

		protected void CopyProperty(Framework.AbstractEntity entity, string propertyName, string xpath)
		{
			string value = GetStringValue(xpath);

			// An empty or missing value leaves the property untouched instead of overwriting it.
			if(StringUtils.IsEmpty(value)) return;
				
			entity.SetProperty(propertyName, value);
		}

		protected void CopyTextProperty(Framework.AbstractEntity entity, string propertyName, string xpath, int maxLength)
		{
			string value = GetStringValue(xpath, maxLength);

			if(StringUtils.IsEmpty(value)) return;

			entity.SetProperty(propertyName, value);
		}
	}
}

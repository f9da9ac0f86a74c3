/*
 * Keeps CSS rules in insertion order and finds them by selector text.
 */
using System;
using System.Collections;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.TemplateManagement.CssModel
{
	public class CssRuleCollection:IEnumerable
	{
		ArrayList rules=new ArrayList();

		public CssRuleCollection()
		{
		}

		public void Add(CssRule cssRule)
		{
			rules.Add(cssRule);
		}

		#region IEnumerable Members

		public System.Collections.IEnumerator GetEnumerator()
		{
			return rules.GetEnumerator();
		}

		public CssRule this[string selectorText]
		{
			get
			{
				// Both sides are lower-cased and the key is trimmed, so "H1 " finds "h1". The
				// search is linear and returns the first hit; a miss throws
				// ArgumentOutOfRangeException rather than returning null.
				selectorText=selectorText.ToLower().Trim();
				
				foreach (CssRule cssRule in this) 
				{
					if( cssRule.SelectorText.ToLower()==selectorText )
					{
						return cssRule;
					}
				}
				throw new ArgumentOutOfRangeException("selectorText",
					string.Format("Css rule with selector {0} is not found",selectorText));
			}
		}
		#endregion

		public void Clear()
		{
			rules.Clear();
		}
	}
}

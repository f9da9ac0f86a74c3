using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Provides common string collection utility methods. 
	/// </summary>
	public class CollectionUtils
	{
		/// <summary>
		/// Empty Unmodifiable ArrayList
		/// </summary>
		public static readonly ArrayList EmptyArrayList = ArrayList.ReadOnly(new ArrayList());

		/// <summary>
		/// Empty ObjectArray
		/// </summary>
		public static readonly object[] EmptyObjectArray = new object[] { };

		/// <summary>
		/// Default constructor.
		/// </summary>
		public CollectionUtils()
		{
		}

		/// <summary>
		/// Lists the items as {"element1";"element2";}.
		/// </summary>
		/// <param name="items">items to print; when null, "NULL" is returned.</param>
		/// <returns></returns>
		public static string ToString(IEnumerable items)
		{
			if(items == null)
			{
				return "NULL";
			}
			StringBuilder itemsContents = new StringBuilder();
			itemsContents.Append("{");		
			foreach(object var in items)
			{
				itemsContents.Append(var);
				itemsContents.Append(";");
			}
			itemsContents.Append("}");
			return itemsContents.ToString();
		}

        

		/// <summary>
		/// Provides a string for the given paramters, listing each entry as name=value.
		/// </summary>
		/// <param name="param">param to print.</param>
		/// <returns></returns>
		public static string ToString(IDictionary param)
		{
			if(param == null)
			{
				return "NULL";
			}

			StringBuilder paramContents = new StringBuilder();
			paramContents.Append("Values:\n");
			
			foreach(string var in param.Keys)
			{
				paramContents.AppendFormat("{0}={1}\n,", var, param[var]);
			}
			return paramContents.ToString();
		}

		/// <summary>
		/// Provides a string for the given paramters, listing each entry as name=value.
		/// </summary>
		/// <param name="param">param to print.</param>
		/// <returns></returns>
		public static string ToString(NameValueCollection param)
		{
			if(param == null)
			{
				return "NULL";
			}
            
			StringBuilder paramContents = new StringBuilder();
			paramContents.Append("Values:\n");
			
			foreach(string var in param.Keys)
			{
				paramContents.AppendFormat("{0}={1}\n,", var, param[var]);
			}
			return paramContents.ToString();
		}

        /// <summary>
        /// Makes the hashtable quickly
        /// </summary>
        /// <param name="entries"></param>
        /// <returns></returns>
		public static Hashtable CreateHashtable(DictionaryEntry[] entries)
		{
			Hashtable result = new Hashtable();
			foreach(DictionaryEntry item in entries)
			{
				result.Add(item.Key, item.Value);
			}
			return result;
		}

        /// <summary>
        /// Provides linear equivalence on two object sets. 
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
		public static bool LinearEquals(object [] x, object[] y)
		{
			if (x == y)
			{
				return true;
			}
			if (x == null || y == null)
			{
				return false;
			}

			if (x.Length != y.Length)
			{
				return false;
			}

			for (int i = 0; i < x.Length; ++i)
			{
				object thisOne = x.GetValue(i);
				object otherOne = y.GetValue(i);
				if (!Equals(thisOne, otherOne))
				{
					return false;
				}
			}
			return true;
		}

        /// <summary>
        /// Uses a linear hashcode method, for a given array
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
		public static int GetLinearHashCode(Array items)
		{
			if (items == null)
			{
				return 0;
			}

			int hashcode = 0;
			for (int i = 0; i < items.Length; ++i)
			{
				object ithItem = items.GetValue(i);
				hashcode = unchecked(hashcode + (ithItem != null ? ithItem.GetHashCode() : 0));
			}
			return hashcode;
		}
	}
}

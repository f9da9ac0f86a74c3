/*
 * Reads a single value from an XML file by XPath: the file is parsed with external resolution
 * turned off, the string value of the first node the expression selects is returned, and the
 * caller's default comes back when nothing matches.
 */
using System.IO;
using System.Xml;
using System.Xml.XPath;
using NLog;

namespace ZalmeLin.Framework.CommonUtils {
	public class XPathUtils {
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(XPathUtils));
		public XPathUtils() {}

		public static string GetValue(string fileName, string xpath, string defaultValue){
			using (StreamReader reader = new StreamReader(fileName)) {
				XmlTextReader xmlReader = new XmlTextReader(reader);
				xmlReader.XmlResolver = null;
				XPathDocument doc = new XPathDocument(xmlReader);
				XPathNodeIterator iterator = doc.CreateNavigator().Select(xpath);
				string result = defaultValue;
				if (iterator.MoveNext()) {
					result = iterator.Current.Value;
					Logger.Debug("Found value {0}", result);
				}
				Logger.Info("GetValue {1} is {0}", result, xpath);
				return result;
			}
		}
	}
}

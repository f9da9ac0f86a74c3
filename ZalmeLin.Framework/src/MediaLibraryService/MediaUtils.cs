/*
 * Finds media usage references in HTML and duplicates them. The references are attributes named by
 * MediaUsageIdAttributeName, and MediaFileXPath selects every such attribute on any element.
 * DuplicateMediaUsage reads the ids with GetMediaUsagesIds and duplicates each usage for the given
 * owner. It then rewrites the HTML through MediaUsageIdsUpdater so that the copy points at its own
 * usages.
 */
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.Framework.MediaLibraryService.Descriptions;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace ZalmeLin.Framework.MediaLibraryService
{
	public class MediaUtils
	{
		public static readonly string BlankUsageId = "blank_image.jpg";
		public static readonly string MediaUsageIdAttributeName = "uni-id-media-usage";
		
		public static readonly string MediaFileXPath = string.Format("//*/@{0}", MediaUsageIdAttributeName);


		private MediaUtils() 
		{
		}


		public static ICollection GetMediaUsagesIds(string htmlText)
		{
			// The HTML is turned into XHTML, saved, and reloaded as an XPathDocument for querying;
			// ids come back in document order, with empty ones dropped and repeats kept.
			XmlDocument doc = XmlUtils.CreateXHtml(htmlText);
			MemoryStream stream = new MemoryStream();
			doc.Save(stream);
			stream.Seek(0, SeekOrigin.Begin);
			XPathDocument xpDoc = new XPathDocument(stream);
			stream.Close();
			XPathNavigator nav = xpDoc.CreateNavigator();
			XPathExpression expression = nav.Compile(MediaFileXPath);
			XPathNodeIterator iterator = nav.Select(expression);      
			ArrayList resultIds = new ArrayList();
			while (iterator.MoveNext())
			{
				XPathNavigator currentNavigator = iterator.Current.Clone();
				currentNavigator.MoveToFirstChild();
				string currentId = currentNavigator.Value;
				if (!StringUtils.IsEmpty(currentId))
				{
					resultIds.Add(currentId);
				}
			}
			return resultIds;
		}


		public static bool IsBlank(string mediaUsageId)
		{
			return mediaUsageId == MediaUtils.BlankUsageId;
		}

	    
		public static string DuplicateMediaUsage(string htmlText, IMediaOwner mediaOwner)
		{
			
			// Duplication runs inside an editing scope of the owner's library, and the scope is
			// disposed when the method returns.
			using (IMediaLibraryEditingScope scope = mediaOwner.MediaLibrary.CreateEditingScope())
			{
			
				Hashtable oldUsagesIdsToNewUsages = new Hashtable();
				foreach (string oldUsageId in MediaUtils.GetMediaUsagesIds(htmlText))
				{
					if (oldUsagesIdsToNewUsages.ContainsKey(oldUsageId))
					{
						continue;
					}
					string newUsageId = oldUsageId;
					// The blank placeholder id has no usage to duplicate, so it maps to itself.
					if (!IsBlank(oldUsageId))
					{
						newUsageId = scope.Usages[oldUsageId].Duplicate(mediaOwner).Id;
					}
					oldUsagesIdsToNewUsages[oldUsageId] = newUsageId;
				}
				return XmlUtils.PrepareHtml(htmlText, new MediaUsageIdsUpdater(oldUsagesIdsToNewUsages));
			}        

		}


	}
}

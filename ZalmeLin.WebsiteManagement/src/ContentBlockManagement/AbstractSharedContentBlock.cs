/*
 * Keeps property values in the owning website's SharedValues, keyed by the block's runtime type
 * and a property name, so blocks of one concrete type share each value. With no website, writes
 * are dropped and reads return null.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.Relations;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
	public abstract class AbstractSharedContentBlock : ContentBlockWithAttachedImages
	{
		public AbstractSharedContentBlock()
		{
		}
		
		protected void SetSharedValue(string propertyName, string value)
		{
			Website website = Website;
			if (website == null)
				return;
			website.SharedValues[this.GetType(), propertyName] = value;
		}
		
		protected object GetSharedValue(string propertyName)
		{
			Website website = Website;
			if (website == null)
				return null;
			return website.SharedValues[this.GetType(), propertyName];
		}

		protected override string CalcContentBlockId()
		{
			return string.Format("shared_{0}",SharedBlockId);
		}

		public abstract string SharedBlockId{get;}
	}
}

/*
 * Records a merge failure as its type and the affected block; ToString reports the block name.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.TemplateManagement.TemplateSwitching
{
	internal class SwitchMessage
	{
        private SwitchMessagesTypes messageType;
	    private Cms.IContentBlock block;

		public SwitchMessage(SwitchMessagesTypes messageType, Cms.IContentBlock block)
		{
			this.messageType = messageType;
			this.block = block;
		}

		public override string ToString()
		{
			return "Cannot Merge " + block.Name;
		}
	}
}

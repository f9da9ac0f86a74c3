/*
 * Holds one order setting, ArchivedPeriod, which starts at 7 and is stored without a range check,
 * so zero or negative values are accepted.
 */
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.Settings
{
	public class OrderSettings : EntityObject, IOrderSettings
	{
		private int archivedPeriod = 7;
		public OrderSettings()
		{
		}

		#region IOrderSettings Members

		public int ArchivedPeriod
		{
			get
			{
				return this.archivedPeriod;
			}
			set
			{
				this.archivedPeriod = value;
			}
		}

		#endregion
	}
}

/*
 * Stores data entries keyed by Id, with one entry marked as main through MainEntryId.
 */
using System;
using System.Collections;

using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.DataSource
{
	public class DataEntryCollection : IDataEntryCollection
	{
		Hashtable entries = new Hashtable();
		string maintEntryId = string.Empty;

		public DataEntryCollection()
		{
		}

		public string MainEntryId
		{
			get { return maintEntryId; }
			set { maintEntryId = value; }
		}

		public IDataEntry MaintEntry
		{
			get { return this[MainEntryId]; }
		}

		public IDataEntry this[string id]
		{
			get
			{	
				IDataEntry entry = (IDataEntry)entries[id];
				if ( entry == null)
				{
					// A Hashtable lookup yields null for an unknown id, and that becomes
					// IndexOutOfRangeException here. MaintEntry throws the same way when its id is
					// unregistered.
					throw new IndexOutOfRangeException(string.Format("{0} not found in {1}", id, this) );
				}
				return entry;
			}
		}

		public void Add(IDataEntry dataEntry)
		{
			// Hashtable.Add throws when the Id is a duplicate.
			entries.Add(dataEntry.Id, dataEntry);
		}


		public bool HasMaintEntry
		{
			get { return !StringUtils.IsEmpty(MainEntryId) && entries.Contains(MainEntryId); }
		}
	}
}

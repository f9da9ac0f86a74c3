/*
 * Stores values under a key made of an owner type and a property name, using SharedValuesKey for
 * value-based lookup. Items reads the entries as a copied array and, when set, replaces the whole
 * table.
 */
using System.Collections;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.WebsiteManagement
{
	public class SharedValuesCollection : EntityObject
	{		
		private Hashtable keyToSharedValue = new Hashtable ();

		public SharedValuesCollection()
		{			

		}

		public object this [System.Type ownerType, string propertyName]
		{
			get{ return keyToSharedValue [new SharedValuesKey (ownerType, propertyName)];}
			set{ keyToSharedValue[new SharedValuesKey (ownerType, propertyName)] = value;}
		}
		
		public ICollection Items
		{
			get
			{
				// The array is a snapshot, so changing it does not change the stored values.
				DictionaryEntry[] array = new DictionaryEntry[keyToSharedValue.Count];
				keyToSharedValue.CopyTo (array, 0);
				return array;
			}

			set
			{
				keyToSharedValue.Clear ();
				foreach (DictionaryEntry e in value)
				{
					// Hashtable.Add throws ArgumentException when two entries in the set
					// collection have equal keys.
					keyToSharedValue.Add (e.Key, e.Value);
				}
			}
		}
	}
}

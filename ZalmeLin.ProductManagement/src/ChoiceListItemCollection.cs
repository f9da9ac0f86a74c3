/*
 * A collection of choice list items that can drop every later item whose Name repeats an earlier
 * one, keeping the first.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	public class ChoiceListItemCollection: AbstractEntityCollection
	{
		public ChoiceListItemCollection() :
			base()
		{
			RemovesDumplicatesByName();
		}

		public ChoiceListItemCollection(int size)
		{
			for(int i = 0; i < size; i++) 
			{
				this.itemCollection.Add(null);
			}
		}

		public void RemovesDumplicatesByName()
		{
			Hashtable names= new Hashtable();
			// The index stays put after a removal, so the item that follows is checked at the same
			// position; names A, B, A keep A and B.
			for(int index=0; index<this.Count;)
			{
				ChoiceListItem cli = (ChoiceListItem)this[index];
				if(names.Contains(cli.Name))
				{
					Remove(cli);
				}
				else
				{
					names[cli.Name] = cli;
					index++;
				}
			}
		}

	}
}

/*
 * Collects positional side values in order. When the result is requested, it collapses them to the
 * shortest equivalent list before wrapping them in a RectValueCollection.
 */
using System;
using System.Collections;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes.RectComposite
{
	public class RectValueCollectionBuilder : IStringValueCollectionBuilder
	{
		private ArrayList values = new ArrayList();
		private string collectionBaseName;
		public RectValueCollectionBuilder(string collectionBaseName)
		{
			this.collectionBaseName = collectionBaseName;
		}

		#region IStringValueManager Members

		public void Reset()
		{
			values.Clear();
		}

		public void Add(string htmlName, string value)
		{
			// Empty text is replaced by the side's empty-marker text, so no position added here
			// holds an empty string.
			if(value == string.Empty) value = CssEmptyValue.GetEmptyValue(htmlName).ToString();
			values.Add(value);
		}

		public IStringValueCollection Result
		{
			get
			{
				CollapseValues();
				if(values.Count == 0) return StringValueCollectionBuilder.Empty;
				return new RectValueCollection(collectionBaseName, values);
			}
		}
		/// <summary>
		/// Trace: a b a b loses its fourth value (position 1 equals position 3) and becomes a b a,
		/// then loses its third (position 0 equals position 2) and becomes a b. Two equal values
		/// collapse to one unless they are "0", and a single empty value leaves nothing.
		/// </summary>
		private void CollapseValues()
		{
			switch(values.Count)
			{
				case 1:
					if(CssEmptyValue.IsEmpty(collectionBaseName, this[0])) values.RemoveAt(0);
					return;
				case 2:
					if(IsEquals(0, 1) && this[0] != "0")
					{
						values.RemoveAt(1); CollapseValues();
						return;
					}
					break;
				case 3:
					if(IsEquals(0, 2))
					{
						values.RemoveAt(2); CollapseValues();
						return;
					}
					return;
				case 4:
					if(IsEquals(1, 3))
					{
						values.RemoveAt(3); CollapseValues();
						return;
					}
					break;
			}
		}
		private bool IsEquals(int first, int second)
		{
			return this[first] == this[second];
		}
		protected string this[int index]
		{
			get{ return (string)values[index]; }
		}	
		#endregion
	}
}

using System;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// Reads the optional brand name of a product. An existing brand gives its Id; a new name is
	/// reported as a brand to create.
	/// </summary>
	public class BrandConverter : BaseConverter
	{
		private int maxLength;

		public BrandConverter(int maxLength)
			: base("Brand", false)
		{
			this.maxLength = maxLength;
		}

		protected override bool Convert(string text)
		{
			if (text.Length > maxLength)
			{
				return false;
			}
			CurrentProduct.BrandName = text;
			BrandCollection brands = (BrandCollection)Catalogue.ActiveInstance.GetExists(typeof(BrandCollection), "Name", text);
			if (brands.Rows.Count > 0)
			{
				CurrentProduct.BrandId = ((Brand)brands.Rows[0]).Id;
			}
			else
			{
				CurrentProduct.BrandId = Int32.MinValue;
				CurrentProduct.SetMustBeCreated(PropertyName, text);
			}
			return true;
		}
	}
}

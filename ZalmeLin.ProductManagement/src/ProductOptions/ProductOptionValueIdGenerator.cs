using System;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	/// <summary>
	/// Numbers the option values read into one collection: each value gets the next number, and a
	/// new collection starts again from one.
	/// </summary>
	public class ProductOptionValueIdGenerator
	{
		private static ProductOptionValueIdGenerator instance = null;
		private int lastId = 0;

		private ProductOptionValueIdGenerator()
		{
		}

		public static ProductOptionValueIdGenerator GetInstance()
		{
			if (instance == null)
			{
				instance = new ProductOptionValueIdGenerator();
			}
			return instance;
		}

		public int Next()
		{
			lastId++;
			return lastId;
		}

		public void Reset()
		{
			lastId = 0;
		}
	}
}

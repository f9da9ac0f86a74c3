using System;
using System.IO;

namespace ZalmeLin.Framework.DataSource
{
	/// <summary>
	/// A data entry stored in a file of its own.
	/// </summary>
	public abstract class AbstractDataEntry : IDataEntry
	{
		private string id;

		protected AbstractDataEntry(string id)
		{
			this.id = id;
		}

		public string Id
		{
			get { return id; }
		}

		public abstract string LocalPath
		{
			get;
		}

		public bool Exists
		{
			get { return File.Exists(LocalPath); }
		}
	}
}

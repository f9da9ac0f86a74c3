using System;
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement.Common
{
	/// <summary>
	/// A row of a table of the product catalogue database. A new row takes its default values, its
	/// sequence Id and its list position from the active catalogue's connection, and a row saves
	/// itself through that connection.
	/// </summary>
	public class DbRowEntity : AbstractDbRowEntity
	{
		#region Constructor

		public DbRowEntity()
		{
		}

		#endregion

		#region Insert and Save

		/// <summary>
		/// Prepares this row as a new one: default values, next Id from the sequence, next list
		/// position and empty child collections; the row is inserted by the next save.
		/// </summary>
		public override void Insert()
		{
			InitDefaultValues(Catalogue.ActiveInstance.Connection);
			CreateMissingChildCollections();
			SetStatus(EntityStatus.New);
		}

		/// <summary>
		/// Writes this row by its status: inserts a new row, deletes a deleted one, and updates a
		/// row whose values have changed since it was read (see <see cref="AbstractEntity.Status"/>).
		/// </summary>
		public void Save()
		{
			Save(false);
		}

		/// <summary>
		/// Writes this row by its status; with <paramref name="forceUpdate"/> a row read from the
		/// database is written as an update even if none of its values seems changed.
		/// </summary>
		public void Save(bool forceUpdate)
		{
			if (Status == EntityStatus.Identical && forceUpdate)
			{
				Update();
			}
			CreateMissingChildCollections();
			using (DBReader reader = new DBReader(Catalogue.ActiveInstance.Connection, DefaultSelectQuery, new object[0]))
			{
				Write(reader);
			}
		}

		/// <summary>
		/// A row that was not read from the database has no child collections yet: it gets
		/// empty ones, whose rows belong to it.
		/// </summary>
		private void CreateMissingChildCollections()
		{
			foreach (string name in CompositeStorablePropertyNames)
			{
				if (GetProperty(name) == null)
				{
					AbstractDbObjectEntity children = (AbstractDbObjectEntity)Activator.CreateInstance(GetPropertyType(name));
					children.ParentEntity = this;
					SetProperty(name, children);
				}
			}
		}

		#endregion
	}
}

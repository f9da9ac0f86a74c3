/*
 * Entity that loads itself from the file named by GetFileName when constructed and writes itself
 * back on Save, then raises Saved.
 */
using System;
using ZalmeLin.Framework.DataFlow;

namespace ZalmeLin.Framework.EntityFlow
{
	public abstract class AbstractPerstitantEntity: EntityObject
	{
		protected AbstractPerstitantEntity()
		{
			// This calls the virtual GetFileName before any derived constructor body has run, so
			// GetFileName must not depend on state set there.
			Reload();
		}

		protected abstract string GetFileName();


		public virtual void Reload()
		{
			EntityDumpHelper.LoadObject(this, GetFileName());
		}

		public virtual void Save()
		{
			EntityDumpHelper.SaveObject(this, GetFileName());
			if (Saved!=null)
			{
				Saved(this, EventArgs.Empty);
			}
		}

		public event EventHandler Saved;
	}
}

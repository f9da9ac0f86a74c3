/*
 * Adds one level of transactions to the file store by recording changes and then finalizing or
 * undoing them. While a transaction is open, added ids are recorded, removals are deferred and
 * hidden from Exists and GetFilesIds, and the first write to an existing file makes a backup copy.
 * Commit deletes the deferred removals and the backups; rollback copies each backup over its
 * edited file and deletes the added files. Both set the transaction flag to false before acting,
 * so the Remove calls they make go straight to the base deletion.
 */
using System;
using System.Collections;
using System.IO;
using ZalmeLin.Framework.CommonUtils;
using NLog;
namespace ZalmeLin.Framework.AttachedFiles
{
	public abstract class AbstractAttachedFilesStoreWithTransaction : AbstractAttachedFilesStore
	{
		protected AbstractAttachedFilesStoreWithTransaction()
		{}
		
		private static Logger Logger = LogUtils.GetDisabledLoggerFor(typeof(AbstractAttachedFilesStoreWithTransaction));
		
		#region transacion

		private bool transaction = false;
		/// <summary>
		/// Ids whose deletion is deferred until commit; rollback discards this list and leaves
		/// those files in place.
		/// </summary>
		private ArrayList removedImageIds = new ArrayList();
		/// <summary>
		/// Ids added during the transaction. Backups are made through Add while the transaction is
		/// open, so they appear here as well.
		/// </summary>
		private ArrayList addedFilesIds = new ArrayList();
		/// <summary>
		/// Maps each edited id to its backup id; only the first write to an id within a transaction
		/// makes a backup.
		/// </summary>
		private Hashtable editedFilesIdToBackUpId = new Hashtable();

		
		#region Add and Remove methods
		public override AttachedFileInformation Add(string sourceFileName, string owner)
		{
			Logger.Debug("Add {0}",sourceFileName);
			AttachedFileInformation newAfi = base.Add(sourceFileName,owner);
			if (InTransaction)
			{
				Logger.Debug("In transaction add id {0}",newAfi.Id);
				addedFilesIds.Add(newAfi.Id);
			}
			return newAfi;
		}
		
		public override AttachedFileInformation Add(Stream data, string idBaseName, string extension, string owner)
		{
			AttachedFileInformation newAfi = base.Add(data, idBaseName, extension, owner);
			Logger.Debug("Add {0}.{1}",idBaseName,extension);
			if (InTransaction)
			{
				Logger.Debug("In transaction add id {0}",newAfi.Id);
				addedFilesIds.Add(newAfi.Id);	
			}
			return newAfi;
		}

		/// <summary>
		/// Uses the overridden Exists, so removing an id a second time in the same transaction
		/// throws AttachedFileNotFoundException.
		/// </summary>
		public override void Remove(string id)
		{
			Logger.Debug("Remove {0}",id);
			if (!Exists(id))
				throw new AttachedFileNotFoundException(id);
			
			if (InTransaction) 
			{
				Logger.Debug("Remove in transaction add file id {0} to removed list",id);
				removedImageIds.Add(id);//Delete file only during Commit
			}else
			{
				base.Remove(id);
			}
		}

		#endregion Add and Remove methods		

		#region Stream getters
		/// <summary>
		/// The backup must be taken before base.GetWriteStream truncates the file. On the first
		/// write to logo.png, the copy goes to logo_0.png if that id is unused, because logo.png
		/// itself is taken.
		/// </summary>
		public override Stream GetWriteStream(string id)
		{
			if (InTransaction && !editedFilesIdToBackUpId.Contains(id))
			{ 
				string backup = CreateCopy(id).Id;
				Logger.Debug("In Transaction, Create copy {0} for {1}",backup,id);
				editedFilesIdToBackUpId.Add(id,backup);	
			}
			return base.GetWriteStream(id);
		}
		#endregion Stream getters

		#region Validation methods

		public override bool Exists(string id)
		{
			if (InTransaction && removedImageIds.Contains(id))
			{
				Logger.Debug("Exists In Transaction {0} = FALSE",id);
				return false;
			}
			bool resut = base.Exists(id);
			Logger.Debug("Exists {0} = {1}",id, resut);
			return resut;
		}

		#endregion Validation methods

		#region Transaction methods
		
		public override IList GetFilesIds()
		{
			IList allIds = base.GetFilesIds();
			if(InTransaction)
			{
				ArrayList filtredIds = new ArrayList(allIds.Count - removedImageIds.Count);
				foreach (string id in allIds)
				{
					// Exists also drops ids whose file is missing from disk.
					if (Exists(id)) 
					{
						filtredIds.Add(id);
					}
				}
				return filtredIds;
			}
			return allIds;
		}
		
		/// <summary>
		/// Starting a transaction while one is open rolls the open one back first and then throws.
		/// </summary>
		public override void BeginTransaction()
		{
			Logger.Debug("BeginTransaction");
			if (InTransaction)
			{
				RollbackTransaction();
				throw new InvalidOperationException ("Previous transaction is not commited.");
			}
			ClearTransactionInformation();
			transaction = true;
		}

		private void ClearTransactionInformation()
		{
			addedFilesIds.Clear();
			editedFilesIdToBackUpId.Clear();
			removedImageIds.Clear();
		}

		public override bool InTransaction
		{ get { return transaction; } }
	
		public override void CommitTransaction()
		{
			Logger.Debug("CommitTransaction");
			if (!InTransaction) throw new InvalidOperationException ( "No available transaction to commit.");
			
			transaction = false;
			// These Remove calls run with the transaction already closed, so each one deletes its
			// file immediately.
			foreach(string id in removedImageIds)
			{
				Remove(id);
			}
			foreach(string id in editedFilesIdToBackUpId.Values)
			{
				Remove(id);	
			}
			
			ClearTransactionInformation();
		}
		
		public override void RollbackTransaction()
		{
			Logger.Debug("RollbackTransaction");
			if (!InTransaction) throw new InvalidOperationException ( "No available transaction to rollback.");
			transaction = false;
			// Edited files are restored before the added ids are deleted, because the backups are
			// among the added ids.
			foreach(string id in editedFilesIdToBackUpId.Keys)
			{
				Copy((string)editedFilesIdToBackUpId[id],id);
			}
			foreach(string id in addedFilesIds)
			{
				Remove(id);
			}
			ClearTransactionInformation();
		}
		#endregion Transaction methods
		#endregion transacion
	}
}

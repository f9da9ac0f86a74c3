/*
 * Wraps a media library transaction and forwards file and usage access to it. On Dispose it
 * commits only when commitTransaction was set, which CreateEditingScope does when the scope opened
 * the transaction itself.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement
{
	public class MediaLibraryEditingScope : IMediaLibraryEditingScope 
	{
		private IMediaLibraryTransaction transaction;
		private bool commitTransaction = false;

		public MediaLibraryEditingScope(IMediaLibraryTransaction transaction, bool commitTransaction)
		{
			this.transaction = transaction;
			this.commitTransaction = commitTransaction;
		}

		public IMediaLibrary MediaLibraryOwner
		{
			get { return transaction.MediaLibraryOwner; }
		}
		
		public void RemoveDeadUsages(IMediaOwner mediaOwner)
		{
			transaction.RemoveDeadUsages(mediaOwner);
		}
		
		public void RemoveAllUsages(IMediaOwner mediaOwner)
		{
			transaction.RemoveAllUsages(mediaOwner);
		}
		
		public IMediaLibraryUsageCollection Usages
		{
			get	{ return transaction.Usages; }
		}
		
		public IMediaFileCollection Files
		{
			get { return transaction.Files; }
		}
		
		public void Dispose()
		{
			// A scope that joined an existing transaction leaves the commit to that transaction's
			// creator.
			if (commitTransaction)
				transaction.Commit();
			
			transaction = null;
		}
	}
}

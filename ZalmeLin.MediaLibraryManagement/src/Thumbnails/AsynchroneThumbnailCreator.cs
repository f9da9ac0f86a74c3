/*
 * Produces thumbnail images for the files in one folder on a background thread and passes each
 * image, with its matching MediaThumbnail, to the callback. Construct the object, subscribe to
 * Disposed, then call Start once. The worker uses shell enumeration when the shell is available
 * and a plain directory listing otherwise. Only files whose names match a thumbnail in the
 * collection are reported. When the work finishes, fails or is aborted by Dispose, the thread
 * field is cleared and Disposed is raised.
 */
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails {
    using System;
    using System.IO;
    using System.Threading;
    using ZalmeLin.Framework.MediaLibraryService;
    using NLog;
    using ZalmeLin.Framework.CommonUtils;

    public class AsynchroneThumbnailCreator : IDisposable {

        #region Events
        /// <summary>
        /// The explicit accessors are synchronized on the instance, so concurrent subscriptions
        /// cannot lose each other's delegates.
        /// </summary>
        private EventHandler disposedHandler;
        public event EventHandler Disposed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                disposedHandler = (EventHandler) Delegate.Combine(disposedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                disposedHandler = (EventHandler) Delegate.Remove(disposedHandler, value);
            }
        }
        #endregion

        #region Privates
        private Thread thread;
        private string path;
        private MediaThumbnailCollection thumbnails;
        private MediaThumbnailInformationEventHandler thumbnailInformationCallback;
        #endregion

        private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (AsynchroneThumbnailCreator));

        #region Constructors
        public AsynchroneThumbnailCreator(string path, MediaThumbnailCollection thumbnails, MediaThumbnailInformationEventHandler thumbnailInformationCallback) {
            this.path = path;
            this.thumbnails = thumbnails;
            this.thumbnailInformationCallback = thumbnailInformationCallback;
            // The thread is created here but not started; Start runs it. It is a background
            // thread, so it does not keep the process alive.
            thread = new Thread(CreateThumbnails);
            thread.IsBackground = true;
            thread.Name = "AsynchroneThumbnailCreator";
        }
        #endregion

        /// <summary>
        /// Aborts a running worker. Both this method and the worker's finally block clear the
        /// thread and call NotifyDisposed, so subscribers may get Disposed from either one.
        /// </summary>
        public void Dispose() {
            if (thread == null) return;
            thread.Abort();
            thread = null;
            NotifyDisposed();
        }

        private void NotifyDisposed() {
            if (disposedHandler != null) disposedHandler(this, EventArgs.Empty);
        }

        private void CreateThumbnails() {
            try {
                if (!NativeMethods.ShellFolder.IsShellAvailable) {
                    CreateThumbnailsWithoutShell();
                    return;
                }
                using ( NativeMethods.ShellFolder folder = NativeMethods.ShellFolder.CreateShellFolder(path)) {
                    using ( NativeMethods.ShellItemEnumerator itemEnum = folder.CreateShellItemEnumeration() ) {
                        foreach (NativeMethods.ShellItem item in itemEnum) {
                            // The callback runs on the worker thread, so a handler that touches UI
                            // objects has to marshal the call itself.
                            MediaThumbnail thumbnail = thumbnails.FindThumbnail(item.Name);
                            if (thumbnail != null) {
                                thumbnailInformationCallback(this, new MediaThumbnailInformationEventArgs(thumbnail, item.CreateThumbnailImage()));
                            }
                        }
                    }
                }
            } catch (Exception x) {
                Logger.InfoException("CreateThumbnails Exception", x);
                // An abort coming from Dispose is logged and cancelled with ResetAbort, so it goes
                // no further. Any other exception is logged and rethrown out of the thread.
                if(ExceptionUtils.IsThreadAbortException(x)) {
                    Thread.ResetAbort();
                } else {
                    throw;
                }
            } finally {
                // Runs on every exit path, so Start can no longer be called and Disposed is raised
                // even after an error.
                thread = null;
                NotifyDisposed();
            }
        }

        /// <summary>
        /// Where the shell's COM objects don't exist: walks the folder's files and makes each
        /// thumbnail through the library's thumbnail factory.
        /// </summary>
        private void CreateThumbnailsWithoutShell() {
            foreach (string file in Directory.GetFiles(path)) {
                // The file name is lowercased before the lookup, whereas the shell path passes
                // item.Name unchanged.
                MediaThumbnail thumbnail = thumbnails.FindThumbnail(Path.GetFileName(file).ToLower());
                if (thumbnail != null) {
                    thumbnailInformationCallback(this, new MediaThumbnailInformationEventArgs(thumbnail, thumbnail.CreateImage()));
                }
            }
        }

        public void Start() {
            // Calling Start after Dispose, or after the worker has finished, throws because the
            // thread field is null. Calling it twice while the thread runs fails inside
            // Thread.Start.
            if(thread == null) {
                throw new ObjectDisposedException(GetType().FullName);
            }
            thread.Start();
        }
    }
}

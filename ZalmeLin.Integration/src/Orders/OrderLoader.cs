/*
 * Drives an interactive order download. DownloadOrders checks the license, configures an HttpOrder
 * from it and shows a modal DownloadOrdersDialog. Pressing Start computes the date window and runs
 * Download on a background thread, which fetches the zipped response, unzips it and parses it with
 * OrderHandler. Event handlers report progress to the dialog. When the dialog reports that its
 * operations ended without an exception, the Start time is stored as the next LastDownload.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml.XPath;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Zip;
using ZalmeLin.OrderManagement;
using ZalmeLin.Registration;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.Integration.Orders {
    /// <summary>
    /// Downloads orders from the server using HttpOrder
    /// </summary>
    public class OrderLoader {
        private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(OrderLoader));

        public static readonly string OrdersZipName = "Orders.xml.zip";

        private DownloadOrdersDialog downloadDlg;
        private HttpOrder httpOrder;

        private Thread thread;
        /// <summary>
        /// Local time of the latest Start click. It is stored in UTC as LastDownload only when the
        /// operations end without an exception.
        /// </summary>
        private DateTime downloadDateTime;

        /// <summary>
        /// One millisecond short of a day, added to the current UTC time to form the end of the
        /// requested window.
        /// </summary>
        private static readonly TimeSpan dayTimeSpan = new TimeSpan(0, 23, 59, 59, 999);

        private bool abortThread = false;

        public OrderLoader() {
        }

        /// <summary>
        /// Returns true, with httpOrder configured, when a valid license exists or the user
        /// registers one. Returns false if the user declines, or if registration throws, in which
        /// case an error is shown first.
        /// </summary>
        private bool GetLicense() {
            ILicense license = LicenseUtils.GetLicense();
            if (!license.IsValid) {
                DialogResult dr = DialogUtils.ShowYesNoDialog(ResourceMgr.GetRS(GetType(), "need_registration"));
                if (dr == DialogResult.Yes) {
                    try {
                        license = LicenseUtils.RequireValidLicense();
                    } catch {
                        DialogUtils.ShowModalDialogue(ResourceMgr.GetRS(GetType(), "registration_error"), ResourceMgr.GetRS(GetType(), "app_error"),
                            MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        return false;
                    }
                } else {
                    return false;
                }
            }
            InitHttp(httpOrder, license);
            return true;
        }

        private void InitHttp(HttpOrder httpOrder, ILicense license) {
            httpOrder.FullUrl = license.OrderDownloadUrl;
            httpOrder.ShopDigest = license.Signature;
            httpOrder.HostNameParameter = license.Domain;
        }

        /// <summary>
        /// httpOrder must exist before GetLicense runs, because InitHttp writes into it.
        /// </summary>
        public void DownloadOrders() {
            httpOrder = new HttpOrder();
            if (!GetLicense()) {
                return;
            }
            httpOrder.ServerResponse += new ServerResponseHandler(httpOrder_ServerResponse);
            httpOrder.NextChunkLoad += new NextChunkLoadHandler(httpOrder_NextChunkLoad);

            downloadDlg = new DownloadOrdersDialog();
            downloadDlg.StartClick += new EventHandler(downloadDlg_StartClick);
            downloadDlg.CancelClick += new EventHandler(downloadDlg_CancelClick);
            downloadDlg.EndOperations += new EndOperationsHandler(downloadDlg_EndOperations);
            downloadDlg.DomainName = httpOrder.CetHostName(httpOrder.FullUrl);
            downloadDlg.LastDownload = HttpOrder.DateTimeToString(OrderCatalogue.ActiveInstance.DaylightSavingTimeToLocal(HttpOrder.LastDownload.ToLocalTime()));
            downloadDlg.ShowDialogUnderTopFrame();
        }

        /// <summary>
        /// Runs on the worker thread. Any exception, including a ThreadAbortException caused by
        /// Cancel, ends the dialog with the error flag set.
        /// </summary>
        private void Download() {
            try {
                byte[] data = httpOrder.GetResponseAsBytes();
                if (data == null || abortThread) {
                    return;
                }
                MemoryStream mem = new MemoryStream(data.Length);
                if (abortThread) {
                    return;
                }
                mem.Write(data, 0, data.Length);
                mem.Position = 0;
                if (abortThread) {
                    return;
                }
                Stream decompressStream = null;
                try {
                    decompressStream = ZipUtils.DecompressZip(mem);
                } catch (Exception e) {
                    Logger.WarnException("Unziping response failed.", e);
                    throw new PlannedException(ResourceMgr.GetRS(GetType(), "corrupted_server_data"), e);
                }
                try {
                    // dump zip data always
                    string responseFile = Path.Combine(LocationUtils.TempFolder, OrdersZipName);
                    // FileMode.Truncate throws if the file is missing, so the file is created
                    // first. A failed dump is only logged and parsing continues.
                    FileUtils.EnsureFileExists(responseFile);
                    using (FileStream fs = new FileStream(responseFile, FileMode.Truncate)) {
                        fs.Write(data, 0, data.Length);
                    }
                } catch (Exception ex) {
                    Logger.WarnException("Cannot dump order download response.", ex);
                }
                if (abortThread) {
                    return;
                }
                // A new context is created for each download, so the writer state starts empty.
                // Its events feed the dialog's progress and completion.
                OrderParsingContext context = new OrderParsingContext();
                context.OrderSaved += new OrderSavedHandler(orderParser_OrderSaved);
                context.OrderCountLoaded += new OrderCountLoadedHandler(orderParser_OrderCountLoaded);
                context.AllDataLoad += new AllDataLoadHandler(orderParser_AllDataLoad);
                OrderHandler orderHandler = new OrderHandler(context);
                orderHandler.Handle(decompressStream);
            } catch (Exception e) {
                Logger.WarnException("Download orders failed", e);
                downloadDlg.End(true);
                // ResetAbort cancels the automatic rethrow of a ThreadAbortException at the end of
                // this catch, so after a cancel the thread ends quietly and no error is shown.
                if (ExceptionUtils.IsThreadAbortException(e)) {
                    Thread.ResetAbort();
                    return;
                }
                downloadDlg.ShowException(e);
            }
        }

        private void httpOrder_ServerResponse(object sender, ServerResponseEventArgs e) {
            downloadDlg.AllLoadDataLength = e.WebResponse.ContentLength;
        }

        private void httpOrder_NextChunkLoad(object sender, NextChunkLoadEventArgs e) {
            downloadDlg.LoadedData = e.LoadedDataLength;
        }

        // Events for orderParser

        private void orderParser_OrderSaved(object sender, OrderSavedEventArgs e) {
            downloadDlg.AdditionOperationComplete();
        }

        /// <summary>
        /// Example: with CheckMissingPeriod 0 the start is LastDownload minus ten minutes and only
        /// new orders are requested. With 3 the start is three days before now and OnlyNew is N. In
        /// both cases the end is the current UTC time plus dayTimeSpan.
        /// </summary>
        private void downloadDlg_StartClick(object sender, EventArgs e) {
            downloadDateTime = DateTime.Now;
            if (downloadDlg.CheckMissingPeriod == 0) {
                DateTime utcNow = OrderCatalogue.ActiveInstance.DaylightSavingTimeToUniversal(downloadDateTime.ToUniversalTime());
                httpOrder.StartDate = HttpOrder.DateTimeToServerString(HttpOrder.LastDownload.Subtract(new TimeSpan(0, 10, 0)));
                httpOrder.EndDate = HttpOrder.DateTimeToServerString(utcNow.Add(dayTimeSpan));
                httpOrder.Status = "A";
                httpOrder.OnlyNew = "Y";
            } else {
                DateTime utcNow = OrderCatalogue.ActiveInstance.DaylightSavingTimeToUniversal(downloadDateTime.ToUniversalTime());
                TimeSpan ts = new TimeSpan(downloadDlg.CheckMissingPeriod, 0, 0, 0);
                httpOrder.StartDate = HttpOrder.DateTimeToServerString(utcNow.Subtract(ts));
                httpOrder.EndDate = HttpOrder.DateTimeToServerString(utcNow.Add(dayTimeSpan));
                httpOrder.Status = "A";
                httpOrder.OnlyNew = "N";
            }
            // The flags are reset so that a cancelled earlier run does not stop this one.
            abortThread = false;
            httpOrder.Abort = false;
            thread = new Thread(new ThreadStart(Download));
            thread.Name = GetType().Name;
            thread.Start();
        }

        private void downloadDlg_CancelClick(object sender, EventArgs e) {
            // Stopping is requested three ways: the thread is aborted, HttpOrder is told to abort,
            // and the flag Download checks between steps is set.
            thread.Abort();
            httpOrder.Abort = true;
            abortThread = true;
        }

        private void orderParser_OrderCountLoaded(object sender, OrderCountLoadedEventArgs e) {

        }

        private void orderParser_AllDataLoad(object sender, AllDataLoadEventArgs e) {
            downloadDlg.End(false);
        }

        private void downloadDlg_EndOperations(object sender, EndOperationsEventArgs e) {
            // Only a run without exception moves LastDownload forward, so after a failure the next
            // Start with period 0 asks again from the old time.
            if (!e.HasException) {
                // The stored value is the Start click time, not the finish time, so orders placed
                // during the download fall inside the next window.
                HttpOrder.LastDownload = OrderCatalogue.ActiveInstance.DaylightSavingTimeToUniversal(downloadDateTime.ToUniversalTime());
                downloadDlg.LastDownload = HttpOrder.DateTimeToString(downloadDateTime);
                OrderCatalogue.ActiveInstance.SetLastDownloadDate(HttpOrder.LastDownload.ToString("dd-MMM-yyyy, HH:mm:ss"));
                Catalogue.ActiveInstance.ForseCatalogueChanged();
            }
        }
    }
}

/*
 * Reports whether a web browser control holds a document that has reached the complete ready
 * state; HtmlPreview uses it to choose between refreshing and navigating again.
 */
using AxSHDocVw;
using NLog;
using System;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Components
{
	/// <summary>
	/// Helpfull methods for the HtmlPreview control.
	/// </summary>
	public class HtmlPreviewUtils
	{
		private static Logger logger = LogUtils.GetEnabledLoggerFor(typeof (HtmlPreviewUtils));

		public static readonly int READYSTATE_COMPLETE = 4;

		public static bool IsReady(AxSHDocVw.AxWebBrowser wbPreview)
		{
            // Locking on the type means calls from every instance run one at a time.
            lock (typeof(HtmlPreviewUtils))
            {
                System.Windows.Forms.AxHost.State state = null;
                try
                {
                    // A null, disposed or handle-less control counts as not ready, and its
                    // properties are not touched.
                    if (wbPreview != null && !wbPreview.IsDisposed && wbPreview.IsHandleCreated)
                    {
                        // Read only so a failure message can include it; it stays null if the
                        // failure comes earlier.
                        state = wbPreview.OcxState;
                        bool hasDocument = null != wbPreview.Document;
                        bool hasReadyState = (int)wbPreview.ReadyState == READYSTATE_COMPLETE;

                        bool res = hasDocument && hasReadyState;
                        return res;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    // Any failure is logged and reported as not ready rather than thrown.
                    string message = string.Format("IsReady Failed. AxState {0}", state);
                    logger.InfoException(message, e);
                    return false;
                }
            }
		}
	}
}

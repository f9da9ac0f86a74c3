/*
 * Opens pages, files and mail addresses in Internet Explorer through its COM automation class.
 * NavigateTo opens a new browser window for each call. ControlledNavigateTo reuses one shared
 * window, created on first use under a lock on the type and forgotten when that window quits.
 * Before each navigation in the shared window, the URL is split into a path and its in-path
 * parameters, and these are raised as ControlledPreviewBeforeNavigate. A string that does not
 * start with an http, mailto or file scheme is taken as a file name and turned into a file URI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SHDocVw;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using NLog.Targets;

using NLog;

namespace ZalmeLin.Framework
{
    public class ExplorerUtils
    {
        #region Fields
        /// <summary>
        /// Raised only for the shared window, with the ExplorerUtils type as the sender.
        /// </summary>
        public static event PreviewNavigateEventHandler ControlledPreviewBeforeNavigate;

        /// <summary>
        /// Null until the first ControlledNavigateTo call, and null again after that window quits;
        /// it is read and written only under the lock on typeof(ExplorerUtils).
        /// </summary>
        private static InternetExplorerClass controlledIe = null;
        private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(ExplorerUtils));

        #endregion


        #region Ctor boilerplate

        /// <summary>
        /// A failure to create the browser is logged and then rethrown unchanged, so callers see
        /// the original exception.
        /// </summary>
        private static InternetExplorerClass CreateIe()
        {
            try
            {
                return new InternetExplorerClass();
            }
            catch (Exception ex)
            {
                Logger.ErrorException("get_Ie fail.", ex);
                throw ;
            }
        }

        #endregion

        public static void NavigateToWithCheckConnection(string uriString)
        {
            // The page opens only when the connector reports Alive; otherwise the call does
            // nothing, and the connector is disposed either way.
            using (
                IInternetConnector connector =
                    InternetConnectionUtils.CreateInternetConnector(
                        InternetConnectorActionOpenBehavior.OpenAndKeepAliveWithMessages))
            {
                if (connector.GetConnectionStatus() == InternetConnectionStatus.Alive)
                {
                    NavigateTo(uriString);
                }
            }
        }

        private static void Navigate(InternetExplorerClass ie, Uri uri)
        {
            object url = uri.ToString();
            Logger.Info("Show Page uri " + url);
            // The optional Navigate2 arguments are passed by ref as null objects, so only the URL
            // is given.
            object flags = null;
            object targetFrameName = null;
            object postData = null;
            object headers = null;
            // A mailto address leaves the window hidden; any other scheme makes it visible before
            // navigating.
            ie.Visible = (uri.Scheme != Uri.UriSchemeMailto);
            ie.Navigate2(ref url, ref flags, ref targetFrameName, ref postData, ref headers);
        }

        private static Uri GetUriByStringUri(string stringUri)
        {
            Uri uri;
            if (stringUri.StartsWith(Uri.UriSchemeHttp) || stringUri.StartsWith(Uri.UriSchemeMailto) ||
                stringUri.StartsWith(Uri.UriSchemeFile))
            {
                uri = new Uri(stringUri);
            }
            else
            {
                uri = FileUtils.UriFromFileName(stringUri);
            }
            return uri;
        }

        public static void NavigateTo(string uriString)
        {
            InternetExplorerClass ie = CreateIe();
            Navigate(ie, GetUriByStringUri(uriString));
        }

        /// <summary>
        /// Shows the page in the one browser window whose navigation is reported through
        /// ControlledPreviewBeforeNavigate, opening that window when there is none.
        /// </summary>
        public static void ControlledNavigateTo(string uriString)
        {
            InternetExplorerClass ie;
            // The lock covers only creating and reading the shared window, and the quit handler
            // takes the same lock; the navigation itself runs outside it.
            lock (typeof(ExplorerUtils))
            {
                if (controlledIe == null)
                {
                    controlledIe = CreateIe();
                    // Both handlers are attached once, when the window is created, so repeated
                    // calls do not add duplicates.
                    controlledIe.BeforeNavigate += new DWebBrowserEvents_BeforeNavigateEventHandler(controlledIe_BeforeNavigate);
                    controlledIe.DWebBrowserEvents_Event_Quit += new DWebBrowserEvents_QuitEventHandler(controlledIe_DWebBrowserEvents_Event_Quit);
                }
                ie = controlledIe;
            }
            Navigate(ie, GetUriByStringUri(uriString));
        }


        /// <summary>
        /// parse a path of the form "mylink;param=value" or "mylink";
        /// </summary>
        /// <param name="inPathParameterPath"></param>
        /// <param name="path"></param>
        /// <param name="parameters">list of strings looking like: param=value</param>
        public static void ParseInPathParameterPath(string inPathParameterPath, out string path, out IList parameters)
        {
            // With M as NamingUtils.InPathParameterMarker, "dir/page.htmMa=1Mb=2" gives path
            // "dir/page.htm" and parameters "a=1" and "b=2". Without any slash the index is -1, so
            // the whole string is the file part and the directory prefix is empty. A marker that
            // appears in the directory part is not split.
            int index = inPathParameterPath.LastIndexOfAny(new char[] {'\\', '/'});
            string file = inPathParameterPath.Substring(index + 1);
            string[] parts = file.Split(NamingUtils.InPathParameterMarker);
            path = inPathParameterPath.Substring(0, index + 1) + parts[0];
            if (parts.Length > 1)
            {
                parameters = new ArrayList(parts);
                parameters.RemoveAt(0);
            }
            else
            {
                parameters = CollectionUtils.EmptyArrayList;
            }
        }



        #region Event handling

        /// <summary>
        /// Handle our URL navigation requests
        /// </summary>
        /// <param name="URL">the path to our new location.</param>
        private static void controlledIe_BeforeNavigate(string URL, int Flags, string TargetFrameName, ref object PostData, string Headers, ref bool Cancel)
        {
            try
            {
                Logger.Info("Before Navigate. URL is {0}", URL);

                string path;
                IList parameters;
                ParseInPathParameterPath(URL, out path, out parameters);

                Hashtable inPathParameters = new Hashtable();

                foreach (string parameterPair in parameters)
                {
                    // A pair without '=' is dropped, and the split is at the first '=', so "a=b=c"
                    // maps a to "b=c". A repeated name makes Hashtable.Add throw; that exception
                    // is logged and rethrown below.
                    int eqIndex = parameterPair.IndexOf('=');
                    if (eqIndex != -1)
                    {
                        string name = parameterPair.Substring(0, eqIndex);
                        string val = parameterPair.Substring(eqIndex + 1);
                        inPathParameters.Add(name, val);
                    }
                }
                if (ControlledPreviewBeforeNavigate != null)
                {
                    // The Uri is built from the full URL, parameters included, while path has them
                    // stripped.
                    ControlledPreviewBeforeNavigate(typeof(ExplorerUtils), new PreviewNavigateEventArgs(new Uri(URL), path, inPathParameters));
                }
                else
                {
                    Logger.Info("ControlledPreviewBeforeNavigate Handler is Empty");
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException("ie_BeforeNavigate fail.", ex);
                throw;
            }
        }

        private static void controlledIe_DWebBrowserEvents_Event_Quit(ref bool Cancel)
        {
            lock (typeof(ExplorerUtils))
            {
                Logger.Info("Quit Ie.");
                // Forgetting the window lets the next ControlledNavigateTo open a fresh one;
                // Cancel is left untouched, so the quit goes ahead.
                controlledIe = null;
            }
        }
        #endregion
    }
}

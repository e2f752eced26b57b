/*
 * Downloads a remote URL to a local file through one shared WebClient and reports outcomes through
 * the Completed event. The blocking path checks its arguments and skips the download when a
 * non-empty local file exists and overwrite is off. Otherwise it backs up any existing file with
 * an "-old" suffix, checks that a host name resolves, then downloads. The asynchronous path stores
 * the target path in a field so its completion handler can report it. Dispose releases the client.
 */
using System;
using System.Net;
using Evvelia.Common.Diagnostics;
using System.IO;

namespace BookViewer
{
    /// <summary>
    /// DataDownload
    /// </summary>
    public class DataDownload : IDisposable
    {
        #region PrivateFields
        /// <summary>
        /// Shared by the blocking and asynchronous downloads; Dispose sets it to null.
        /// </summary>
        private WebClient client;
        private bool disposed = false;
        /// <summary>
        /// Written by DownloadFileAsync and read in DownloadFileCompleted, because the completion
        /// event arguments do not carry the target path.
        /// </summary>
        private string targetFile = string.Empty;
        #endregion

        #region Constructor
        public DataDownload()
        {
            //Get the download ready
            client = new WebClient();
        }
        #endregion

        #region CompletionCallback
        /// <summary>
        /// success is false after any exception, cancellation or error; target is the local path.
        /// </summary>
        public delegate void CompletionCallback(bool success, string target);

        public event CompletionCallback Completed;
        #endregion

        #region DownloadUrlData
        public bool DownloadUrlData(string remoteUrl, string localUrl)
        {
            // With overwrite false, an existing non-empty file counts as success without any
            // network access.
            return DownloadUrlData(remoteUrl, localUrl, false);
        }

        public bool DownloadUrlData(string remoteUrl, string localUrl, bool overwrite)
        {
            bool bWasSuccessful = true;
            string hostAddress = string.Empty;
            string hostResponse = string.Empty;

            if (string.IsNullOrEmpty(remoteUrl))
            {
                return false;
            }

            if (string.IsNullOrEmpty(localUrl))
            {
                return false;
            }

            //check if the file exists
            if (System.IO.File.Exists(localUrl))
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(localUrl);
                // A zero-length existing file is downloaded again rather than reported as done.
                if (overwrite == false && fileInfo.Length > 0)
                {
                    //if file exists and we are not overwriting, return the result
                    if (Completed != null)
                    {
                        // Reports true even though nothing was downloaded.
                        Completed(true, localUrl);
                    }
                    return true;
                }

                //keep a backup of the existing file
                System.IO.File.Copy(localUrl, localUrl + "-old", true);
            }

            //check if internet connection is available: through the proxy setting the proxy host
            //is looked up, else a public one; offline the look-up gives up after a few seconds
            try
            {
                Uri remoteUri = new Uri(remoteUrl);
                // A null proxy result, or one equal to the remote URI (a direct connection),
                // selects the fixed public host; otherwise the proxy host is resolved.
                Uri proxyUri = client.Proxy != null ? client.Proxy.GetProxy(remoteUri) : remoteUri;
                string lookupHost = proxyUri == null || proxyUri == remoteUri ? "www.bing.com" : proxyUri.Host;
                // Wait returns false if the lookup runs past 5000 ms; a failed lookup or malformed
                // remoteUrl throws instead, and the catch turns that into false.
                bWasSuccessful = System.Net.Dns.GetHostAddressesAsync(lookupHost).Wait(5000);
            }
            catch
            {
                bWasSuccessful = false;
            }

            if (!bWasSuccessful)
            {
                // Returns here, as for the empty-argument checks, without raising Completed.
                return false;
            }

            //if we are here - the server is available
            if (DownloadFile(remoteUrl, localUrl))
            {
                return true;
            }
           
            return false;
        }

        private bool DownloadFile(string source, string target)
        {
            bool result = true;
            
            try
            {
                // Blocks until the file is written; any exception is absorbed and reported through
                // result and Completed.
                client.DownloadFile(new Uri(source), target);
            }
            catch
            {
                result = false;
            }

            if (Completed != null)
            {
                Completed(result, target);
            }

            return result;
        }

        public bool DownloadFileAsync(string source, string target)
        {
            bool result = true;

            try
            {
                // Subscribed on each call and removed in DownloadFileCompleted, so each
                // asynchronous download raises Completed once.
                client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(DownloadFileCompleted);

                //Set the target file
                targetFile = target;

                client.DownloadFileAsync(new Uri(source), target);
            }
            catch
            {
                result = false;
            }

            // True only means the download started; its outcome arrives later through Completed.
            return result;
        }

        private void DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            client.DownloadFileCompleted -= DownloadFileCompleted;

            //call the sender back
            if (Completed != null)
            {
                Completed(!e.Cancelled && e.Error == null, targetFile);
            }
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (disposed == false)
            {
                if (disposing == true)
                {
                    if (client != null)
                    {
                        client.Dispose();
                        client = null;
                    }
                }

                disposed = true;
            }
        }
        #endregion
    }
}

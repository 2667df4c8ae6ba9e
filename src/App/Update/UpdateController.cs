/*
 * Asks a server for the newest release, then downloads and starts it. pull starts a background
 * thread that parses the update information into _ServerVersion and raises
 * event_update_UpdateAvailable. UpdateAvailable and getServerVersion start that thread and wait
 * for it when no information is held yet. Operation_BeginUpdate needs that information: it queues
 * the download URLs and starts a chain in which each finished download calls queueDownloadItems
 * for the next one. When the queue is empty, the app file is checked against its MD5 hash,
 * launched, and the current process exits; a cancel or a download error stops the chain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Serialization;
using ZalsaTia.App.Data;
using ZalsaTia.App.Server;
using ZalsaTia.App.Views;

namespace ZalsaTia.App.Update
{
    class UpdateController : IDisposable
    {
        public EVENT_update_UpdateAvailable event_update_UpdateAvailable { get; set; }
        private Thread _fetchThread { get; set; }
        private ZalsaTiaUpdateInformation _ServerVersion { get; set; }
        private VersionNumber _Version { get; set; }
        private WebClient _downloadClient { get; set; }
        /// <summary>
        /// URLs not yet downloaded; one is dequeued for each started file.
        /// </summary>
        private Queue<string> _downloadQueue { get; set; }
        private Download_View _downloadView { get; set; }
        private bool isDisposed = false;
        /// <summary>
        /// Set only after the last download, to the path of the app file that will be launched.
        /// </summary>
        public string fileLocation { get; set; }

        public UpdateController(VersionNumber v)
        {
            _Version = v;
        }

        /// <summary>
        /// Without a server version yet, waits for the fetch; false when none could be fetched.
        /// </summary>
        public bool UpdateAvailable()
        {
            if (_ServerVersion == null)
            {
                // pull creates a new thread on each call, and Join blocks the caller until the
                // fetch ends, whether it succeeds or fails.
                pull();
                _fetchThread.Join();
            }
            return _ServerVersion != null && _Version.isLowerThan(_ServerVersion.VersionNumber);
        }
        public void pull()
        {
            _fetchThread = new Thread(pullAvailableVersion);
            _fetchThread.Start();
        }
        /// <summary>
        /// Without a server version yet, waits for the fetch; null when none could be fetched.
        /// </summary>
        public VersionNumber getServerVersion()
        {
            if (_ServerVersion == null)
            {
                pull();
                _fetchThread.Join();
            }
            return _ServerVersion == null ? null : _ServerVersion.VersionNumber;
        }

        /// <summary>
        /// Runs on the fetch thread. Any exception is written to the console and leaves
        /// _ServerVersion unchanged, so the callers then see no server version.
        /// </summary>
        private void pullAvailableVersion()
        {
            try
            {
                string data = ServerController.sendGetRequest(@"api/update/v1/newest.xml");
                StringReader stringReader = new StringReader(data);
                var serializer = new XmlSerializer(typeof(ZalsaTiaUpdateInformation));
                _ServerVersion = (ZalsaTiaUpdateInformation)serializer.Deserialize(stringReader);

                // The delegate is called on the fetch thread, not on the thread that called pull.
                if (event_update_UpdateAvailable != null) event_update_UpdateAvailable(_ServerVersion);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        public void Operation_BeginUpdate()
        {
            // The queue is a copy, so DownloadStrings keeps its full count for the progress
            // display.
            _downloadQueue = new Queue<string>(_ServerVersion.DownloadStrings);
            _downloadView = new Download_View();
            _downloadView.Show();
            _downloadClient = new WebClient();

            _downloadClient.DownloadProgressChanged += _downloadClient_ProgressChanged;
            _downloadClient.DownloadFileCompleted += _downloadClient_DownloadFileCompleted;
            _downloadView.event_DV_cancelDownloading += cancel;
            // Only the first download starts here; the completion handler starts each of the
            // others.
            queueDownloadItems();

        }
        public void queueDownloadItems()
        {
            if (_downloadQueue.Any())
            {
                Uri link = new Uri(_downloadQueue.Dequeue());
                // The file is saved in the current directory under the last URL segment, with %20
                // turned into a space; for example, ".../My%20App.exe" is saved as "My App.exe".
                _downloadClient.DownloadFileAsync(link, link.Segments.Last().Replace("%20", " "));
                // For example, with 3 URLs the first dequeue leaves 2 in the queue, so the view
                // shows part 1 of 3.
                _downloadView.PartXofY(_ServerVersion.DownloadStrings.Count - _downloadQueue.Count , _ServerVersion.DownloadStrings.Count);
            }
            else
            {
                _downloadView.Hide();
                _downloadView.Dispose();
                _downloadView = null;
                // Only the file name counts, so the app file stays in the download folder.
                fileLocation = System.IO.Directory.GetCurrentDirectory() + "\\" + Path.GetFileName(_ServerVersion.AppName);
                // If the file is missing, empty, uses another hash version or fails the hash
                // check, nothing is started and the method simply returns.
                if (File.Exists(fileLocation) && new FileInfo(fileLocation).Length > 0)
                {
                    if (_ServerVersion.HashCode.Version == HashCode.HashVersion.MD5)
                    {
                        if (MD5Helper.VerifyFileHash(fileLocation, _ServerVersion.HashCode.Hash))
                        {
                            Process.Start(fileLocation);
                            // The process exits right after launching the new file, so the running
                            // application ends.
                            Environment.Exit(0);
                        }
                    }
                }
            }
        }

        private void _downloadClient_ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // This reports the percentage of the current file only, not of the whole update.
            _downloadView.ProgressChanged(e.ProgressPercentage);
        }
        private void _downloadClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A cancelled or failed download ends the update: no further file, nothing started.
            if (e.Cancelled || e.Error != null)
            {
                _downloadView.Hide();
                _downloadView.Dispose();
                _downloadView = null;
                return;
            }
            queueDownloadItems();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void cancel()
        {
            // Cancelling makes the completion handler see Cancelled, which closes the download
            // view.
            _downloadClient.CancelAsync();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                // Only the disposing path disposes the client and the view, but the fields are set
                // to null on both paths.
                if (disposing)
                {
                    if (_downloadClient != null) _downloadClient.Dispose();
                    if (_downloadView != null) _downloadView.Dispose();
                }
                _fetchThread = null;
                _downloadClient = null;
                _downloadView = null;
                event_update_UpdateAvailable = null;
                isDisposed = true;
            }
        }
        ~UpdateController()
        {
            Dispose(false);
        }
    }
}

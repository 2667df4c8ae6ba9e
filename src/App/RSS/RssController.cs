/*
 * Loads the server's RSS feed on a background thread and passes the parsed feed to the rssLoaded
 * callback. pull starts the prepared thread. When a load ends, startLoading clears the thread
 * field, and the next pull then builds a fresh thread with init, because a finished Thread cannot
 * be started again. The callback runs on the loader thread, not on the caller's.
 */
using System;
using System.Text;
using ZalsaTia.App.Server;
using System.Xml;
using System.ServiceModel.Syndication;
using ZalsaTia.App.LOG;
using System.IO;
using System.Threading;

namespace ZalsaTia.App.RSS
{
    class RssController
    {
        private Thread _rssThread = null;

        public EVENT_RSS_rssLoaded event_RSS_rssLoaded = null;
        public EVENT_RSS_newRssAvailable event_RSS_newRssAvailable = null;

        public RssController()
        {
            init();
        }

        private void init()
        {
            _rssThread = new Thread(new ThreadStart(startLoading));
            _rssThread.Name = "RssController";
            _rssThread.Priority = ThreadPriority.BelowNormal;
        }

        public void pull()
        {
            // A load that is still running is not started again.
            if (_rssThread != null && _rssThread.IsAlive) return;
            if (_rssThread != null)
                _rssThread.Start();
            else
            {
                init();
                _rssThread.Start();
            }
        }
        private void startLoading()
        {
            XmlReader r = null;
            MemoryStream m = new MemoryStream();
            XmlWriter w = null;
            try
            {
                r = XmlReader.Create(ServerController.getServerPath() + "RSS");
                XmlDocument d = new XmlDocument();
                XmlWriterSettings settings = new XmlWriterSettings
                {
                    Indent = true,
                    IndentChars = " ",
                    OmitXmlDeclaration = true,
                    Encoding = new UTF8Encoding(false)
                };
                w = XmlWriter.Create(m, settings);

                SyndicationFeed  feeds = SyndicationFeed.Load(r);

                // Runs only when the feed was fetched and parsed; a failed load is logged and
                // raises nothing.
                if (event_RSS_rssLoaded != null)
                    event_RSS_rssLoaded(feeds);
            }
            catch (Exception e)
            {
                // An unreachable server or a malformed feed ends this load, not the program.
                LOG.LOG.Log("Exception", "loading rss " + e);
            }
            finally
            {
                if (r != null) r.Close();
                if (w != null) w.Close();
                m.Dispose();
            }
            // Cleared after every attempt, failed or not, so that a later pull can tell a finished
            // load from a running one.
            _rssThread = null;
        }
    }
}

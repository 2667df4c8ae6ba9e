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
            XmlReader r = XmlReader.Create(ServerController.getServerPath() + "RSS");
            MemoryStream m = new MemoryStream();
            XmlDocument d = new XmlDocument();
            XmlWriterSettings settings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = " ",
                OmitXmlDeclaration = true,
                Encoding = new UTF8Encoding(false)
            };
            XmlWriter w = XmlWriter.Create(m, settings);
            
            SyndicationFeed  feeds = SyndicationFeed.Load(r);
            r.Close();
            
            if (event_RSS_rssLoaded != null)
                event_RSS_rssLoaded(feeds);
            _rssThread = null;
        }
    }
}

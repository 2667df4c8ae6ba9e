/*
 * Declares delegate signatures that pass either a whole syndication feed or a single feed item.
 */
namespace ZalsaTia.App.RSS
{
    public delegate void EVENT_RSS_rssLoaded(System.ServiceModel.Syndication.SyndicationFeed feed);
    public delegate void EVENT_RSS_newRssAvailable(System.ServiceModel.Syndication.SyndicationItem item);
}

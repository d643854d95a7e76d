/*
 * Loads the metadata for one video id into read-only fields. It downloads an XML feed, reads the
 * first title, content, published and yt:duration elements, and builds the watch and thumbnail
 * URLs from the id. Any exception during download or parsing is swallowed. The caller then gets
 * whatever fields were set before the failure plus defaults for the rest, and can tell failure
 * from success only by those defaults.
 */
using System;
using System.Text;
using System.Net;
using System.Xml;

namespace SCADA.Infrastructure.Utils
{
    public class Video
    {
        private const string ytKey = "YOUR_YOUTUBE_API_KEY";
        public readonly int duration_inSecond = -1;
        public readonly string title = "";
        public readonly string thumbImageUrl_xs = "";
        public readonly string thumbImageUrl_sm = "";
        public readonly string thumbImageUrl_md = "";
        public readonly string description = "";
        public readonly string videoUrl = "";
        /// <summary>
        /// Defaults to the construction time rather than a sentinel, so a missing published element
        /// looks like a recent upload.
        /// </summary>
        public readonly DateTime uploadDate = DateTime.Now;

        public Video() { }
        public Video(string youtubeId)
        {
            try
            {
                using WebClient wb = new WebClient();
                wb.Encoding = Encoding.UTF8;
                string data = wb.DownloadString("http://gdata.youtube.com/feeds/api/videos/" + youtubeId + "?key=" + ytKey);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(data);
                if (doc.GetElementsByTagName("title").Count > 0) title = doc.GetElementsByTagName("title").Item(0).InnerText;
                // Line breaks become <br /> tags for HTML output.
                if (doc.GetElementsByTagName("content").Count > 0) description = doc.GetElementsByTagName("content").Item(0).InnerText.Replace("\n", "<br />").Replace("\r", "");
                if (doc.GetElementsByTagName("published").Count > 0) uploadDate = Convert.ToDateTime(doc.GetElementsByTagName("published").Item(0).InnerText);
                if (doc.GetElementsByTagName("yt:duration").Count > 0) duration_inSecond = Convert.ToInt32(doc.GetElementsByTagName("yt:duration").Item(0).Attributes.GetNamedItem("seconds").Value);
                // The URLs are set only after parsing succeeds, so any failure leaves them empty.
                videoUrl = "http://www.youtube.com/watch?v=" + youtubeId;
                thumbImageUrl_xs = "http://i.ytimg.com/vi/" + youtubeId + "/default.jpg";
                thumbImageUrl_sm = "http://i.ytimg.com/vi/" + youtubeId + "/mqdefault.jpg";
                thumbImageUrl_md = "http://i.ytimg.com/vi/" + youtubeId + "/0.jpg";
            }
            catch(Exception ex)
            {
                return;
            }
        }
    }
}

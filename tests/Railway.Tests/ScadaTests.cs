/*
 * Checks the SCADA helpers one at a time: removing Vietnamese diacritics, relative date text in
 * two languages, VND price text, store URLs, image squaring and thumbnails, and reading video
 * details over HTTP. The video test sets WebRequest's default proxy to the address in
 * VIDEO_FEED_URL. Every request the Video class makes then reaches that server whatever host it
 * names, and the old proxy is put back afterward. Being in the "Network" collection keeps xUnit
 * from running it alongside other tests of that collection.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using SCADA.Infrastructure.Utils;
using SCADA.Web.Config;
using Xunit;

namespace Railway.Tests
{
    /// <summary>The SCADA utilities; video details from the feed stand-in reached through the proxy setting.</summary>
    [Collection("Network")]
    public class ScadaTests
    {
        [Fact]
        public void TextDatePriceAndStoreUrl()
        {
            Assert.Equal("Duong ngang Ha Noi so 1", ConvertToUnsign.convertToUnSign2("Đường ngang Hà Nội số 1"));
            Assert.Equal("Duong ngang Ha Noi so 1", ConvertToUnsign.convertToUnSign3("Đường ngang Hà Nội số 1"));

            // The default language gives Vietnamese text, while ELang.en_US gives English.
            Assert.Equal("Cách đây 10 phút", DateTime.Now.AddMinutes(-10).ToFriendlyString());
            Assert.Equal("3 hours ago", DateTime.Now.AddHours(-3).ToFriendlyString(ELang.en_US));
            var old = DateTime.Now.AddDays(-40);
            // Forty days back falls outside the relative wording, so the plain dd/MM/yy date comes
            // back.
            Assert.Equal(old.ToString("dd/MM/yy"), old.ToFriendlyString());

            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // en-US fixes the thousands separator as a comma. The thread's culture is restored
                // in finally so it cannot leak into later tests on the same thread.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Assert.Equal("1,500,000₫", 1500000.toStringPriceVND());
                // A zero price gives the contact text instead of a number.
                Assert.Equal("Giá liên hệ", 0.toStringPriceVND());
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }

            // A relative path with backslashes goes under the store base with forward slashes,
            // while a full URL passes through unchanged.
            Assert.Equal("http://www.store.example/img/a.png", StoreUtil.GetStoreURL("\\img\\a.png"));
            Assert.Equal("https://cdn.test/a.png", StoreUtil.GetStoreURL("https://cdn.test/a.png"));
        }

        [Fact]
        public void ImageMadeSquareAndThumbnail()
        {
            // 40x20: left half red, right half blue.
            var bmp = new Bitmap(40, 20);
            using (var g = Graphics.FromImage(bmp))
            {
                g.FillRectangle(Brushes.Red, 0, 0, 20, 20);
                g.FillRectangle(Brushes.Blue, 20, 0, 20, 20);
            }
            var png = new MemoryStream();
            bmp.Save(png, ImageFormat.Png);

            var square = (Bitmap)ImageUtil.byteArrayToImage(new ImageUtil().MakeSquare(png.ToArray()));
            Assert.Equal(new Size(20, 20), square.Size);
            // Column 19 is the square's rightmost column. Red there means the crop starts at the
            // left edge: a centred crop would map that column to source column 29, which is blue.
            Assert.Equal(Color.Red.ToArgb(), square.GetPixel(19, 10).ToArgb());

            var thumb = (Bitmap)new ImageUtil().CreateThumbnail(bmp, new Size(10, 10));
            Assert.Equal(new Size(10, 10), thumb.Size);
            // The thresholds allow for colours blending when the image is scaled. Column 1 stays
            // mostly red and column 8 mostly blue.
            Assert.True(thumb.GetPixel(1, 5).R > 200 && thumb.GetPixel(1, 5).B < 50);
            Assert.True(thumb.GetPixel(8, 5).B > 200 && thumb.GetPixel(8, 5).R < 50);
        }

        [Fact]
        public void VideoReadsFeedThroughProxy()
        {
            string feed = Environment.GetEnvironmentVariable("VIDEO_FEED_URL");
            Assert.False(string.IsNullOrEmpty(feed), "VIDEO_FEED_URL is not set: run ./test.sh, which starts stubs/VideoFeed");
            var proxy = WebRequest.DefaultWebProxy;
            try
            {
                WebRequest.DefaultWebProxy = new WebProxy(feed);
                var v = new Video("rw0001");
                Assert.Equal("Đường ngang Km 12+300", v.title);
                Assert.Equal("Tàu qua đường ngang<br />Cần chắn đóng", v.description);
                // The feed's upload time is UTC, and Video reports it in local time.
                Assert.Equal(new DateTime(2015, 6, 1, 10, 20, 30, DateTimeKind.Utc).ToLocalTime(), v.uploadDate);
                Assert.Equal(95, v.duration_inSecond);
                Assert.Equal("http://i.ytimg.com/vi/rw0001/default.jpg", v.thumbImageUrl_xs);

                var none = new Video("unknown");
                // An unknown id gives empty strings and a duration of -1 instead of throwing.
                Assert.Equal(("", "", -1, ""), (none.title, none.description, none.duration_inSecond, none.videoUrl));
            }
            finally { WebRequest.DefaultWebProxy = proxy; }
        }
    }
}

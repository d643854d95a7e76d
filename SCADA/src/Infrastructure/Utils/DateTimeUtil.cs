/*
 * Extension methods that turn a DateTime into relative wording in Vietnamese or English, or into a
 * fixed ISO-like text, and that parse day-first date strings.
 */
using System;
using System.Globalization;

namespace SCADA.Infrastructure.Utils
{
    public static class DateTimeUtil
    {
        public static String ToFriendlyString(this DateTime datetime, ELang lang = ELang.vi_VN)
        {
            // Measured against local DateTime.Now, so the argument should be local time; a future
            // time gives a negative diff and lands in the first branch. Each step converts to the
            // next unit: 100 s is 1.67 min and prints as 2 minutes.
            double diff = (DateTime.Now - datetime).TotalSeconds;
            if (diff < 30.0) return lang == ELang.vi_VN ? "Cách đây vài giây" : "A few seconds ago";

            diff /= 60.0;
            if (diff < 1.5) return lang == ELang.vi_VN ? "Cách đây một phút" : "One minute ago";
            if (diff < 60) return lang == ELang.vi_VN ? "Cách đây " + diff.ToString("0") + " phút" : diff.ToString("0") + " minutes ago";

            diff /= 60.0;
            if (diff < 1.5) return lang == ELang.vi_VN ? "Cách đây một giờ" : "One hour ago";
            if (diff < 24) return lang == ELang.vi_VN ? "Cách đây " + diff.ToString("0") + " giờ" : diff.ToString("0") + " hours ago";

            diff /= 24.0;
            if (diff < 1.5) return lang == ELang.vi_VN ? "Cách đây một ngày" : "One day ago";
            if (diff < 25) return lang == ELang.vi_VN ? "Cách đây " + diff.ToString("0") + " ngày" : diff.ToString("0") + " days ago";
            return datetime.ToString("dd/MM/yy");
        }

        public static DateTime toDateCustom(this string sdate )
        {
            DateTime dDate = DateTime.Now; 
            // fr-FR reads the day before the month. If parsing fails, TryParse sets dDate to
            // DateTime.MinValue, replacing the Now assigned above.
            DateTime.TryParse(sdate, new CultureInfo("fr-FR", true), DateTimeStyles.AssumeLocal, out dDate);
            return dDate;
        }

        public static string toStringMoment(this DateTime date)
        {
            // The colons are escaped so that the culture's time separator is not used. No zone or
            // offset is written.
            return date.ToString("yyyy-MM-ddTHH\\:mm\\:ss.fff");
        }
    }
}

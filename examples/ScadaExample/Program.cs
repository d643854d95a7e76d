/*
 * Runs one SCADA utility chosen by the first argument on the rest and prints the result. The
 * result is unsigned text, a friendly date, a VND price, a store URL, video details, or an image
 * squared or thumbnailed into a file whose size is then shown. Usage errors exit with 2, and a
 * square input that is not an image exits with 1.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using SCADA.Infrastructure.Utils;
using SCADA.Web.Config;

namespace ScadaExample
{
    /// <summary>
    /// Example of the SCADA utilities on input given on the command line:
    ///   unsign TEXT | friendly "dd/MM/yyyy HH:mm" [en] | price N | store PATH | video ID
    ///   square IN OUT.png | thumb IN WIDTH HEIGHT OUT.png
    /// video reads the feed through the proxy setting (http_proxy under Mono).
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            if (args.Length < 2)
            {
                Console.WriteLine("usage: unsign TEXT | friendly DATE [en] | price N | store PATH | video ID | square IN OUT | thumb IN W H OUT");
                return 2;
            }
            switch (args[0])
            {
                case "unsign":
                    Console.WriteLine(ConvertToUnsign.convertToUnSign2(args[1]));
                    // Both unsigning variants are printed one after the other, so their outputs
                    // can be compared.
                    Console.WriteLine(ConvertToUnsign.convertToUnSign3(args[1]));
                    break;
                case "friendly":
                    // The text is parsed as a date, and the language is Vietnamese unless the
                    // third argument is exactly en.
                    Console.WriteLine(args[1].toDateCustom().ToFriendlyString(args.Length > 2 && args[2] == "en" ? ELang.en_US : ELang.vi_VN));
                    break;
                case "price":
                    // int.Parse throws on non-numeric input, which ends the program.
                    Console.WriteLine(int.Parse(args[1]).toStringPriceVND());
                    break;
                case "store":
                    Console.WriteLine(StoreUtil.GetStoreURL(args[1]));
                    break;
                case "video":
                    var v = new Video(args[1]);
                    Console.WriteLine("title: " + v.title);
                    Console.WriteLine("description: " + v.description);
                    Console.WriteLine("uploaded: " + v.uploadDate.toStringMoment());
                    Console.WriteLine("duration: " + v.duration_inSecond + " s");
                    Console.WriteLine("url: " + v.videoUrl);
                    break;
                case "square":
                    var square = new ImageUtil().MakeSquare(File.ReadAllBytes(args[1]));
                    // An empty array from MakeSquare means the input bytes could not be read as an
                    // image.
                    if (square.Length == 0)
                    {
                        Console.WriteLine(args[1] + " is not an image");
                        return 1;
                    }
                    File.WriteAllBytes(args[2], square);
                    // Reading the written file back shows that it decodes, and gives its
                    // dimensions.
                    Console.WriteLine(args[2] + ": " + Image.FromFile(args[2]).Size);
                    break;
                case "thumb":
                    // args[2] and args[3] are the target width and height.
                    var thumb = new ImageUtil().CreateThumbnail(Image.FromFile(args[1]), new Size(int.Parse(args[2]), int.Parse(args[3])));
                    // Saved as PNG whatever extension the output name has.
                    thumb.Save(args[4], ImageFormat.Png);
                    Console.WriteLine(args[4] + ": " + thumb.Size);
                    break;
                default:
                    Console.WriteLine("unknown command " + args[0]);
                    return 2;
            }
            return 0;
        }
    }
}

/*
 * Image helpers built on System.Drawing: cropping a byte-encoded image to a square, scaling an
 * image to fill a thumbnail box, and converting between Image and byte arrays with ImageConverter.
 * CreateThumbnail relies on CalculateScalingRatio for its scale factor, and the other methods
 * stand alone.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace SCADA.Web.Config
{
    public class ImageUtil
    {
        /// <summary>
        /// Crop to square
        /// </summary>
        /// <param name="imageByteArray"></param>
        /// <returns></returns>
        public byte[] MakeSquare(byte[] imageByteArray)
        {
            try
            {
                if (imageByteArray == null || imageByteArray.Length <= 0)
                {
                    return new byte[0];
                }
                // The stream, the source image and the square are released on the way out.
                using MemoryStream m = new MemoryStream(imageByteArray);
                using Bitmap image = Image.FromStream(m) as Bitmap;

                // The square uses the shorter side and is anchored at the top-left corner. For
                // example, an 800x600 image keeps the 600x600 block starting at (0,0) and drops
                // the right 200 columns.
                int min = image.Height > image.Width ? image.Width : image.Height;
                Rectangle cropArea = new Rectangle(0, 0, min, min);
                using Bitmap bmpImage = image.Clone(cropArea, image.PixelFormat);
				
				System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
				return (byte[])converter.ConvertTo(bmpImage, typeof(byte[]));
            }
            catch (Exception ex)
            {
                // Any failure yields an empty array, the same as empty input. This includes bytes
                // that are not an image and a decoded image that is not a Bitmap.
                return new byte[0];
            }
        }

        public Image CreateThumbnail(Image image, Size thumbnailSize)
        {
            // The ratio makes the image cover the whole box, and the overflow in one dimension is
            // cut off evenly. For example, 400x300 into 100x100 scales by 100/300 to 133x100,
            // giving margingLeft = (100-133)/2 = -16.
            float scalingRatio = CalculateScalingRatio(image.Size, thumbnailSize);
            int scaledWidth = (int)System.Math.Round(image.Size.Width * scalingRatio);        
            int scaledHeight = (int)System.Math.Round(image.Size.Height * scalingRatio);       
            int margingLeft = (thumbnailSize.Width - scaledWidth) / 2;        
            int marginTop = (thumbnailSize.Height - scaledHeight) / 2;
            // For a portrait image taller than the box, the top margin is a quarter of the
            // overflow instead of half, which keeps more of the top. For example, 300x400 into
            // 100x100 scales to 100x133 and starts at y = -33/4 = -8 rather than -16.
            if (scaledWidth < scaledHeight && scaledHeight > thumbnailSize.Height)
            {
                marginTop = (thumbnailSize.Height - scaledHeight) / 4;
            }

            Rectangle destinationRectangle = new Rectangle(margingLeft, marginTop, scaledWidth, scaledHeight);
            Image thumbnailImage = new Bitmap(thumbnailSize.Width, thumbnailSize.Height);         // Graphics object used for drawing, obtained from image object       
   
            Graphics thumbnailGraph = Graphics.FromImage(thumbnailImage); 
            
            try         
            {            
                // Set interpolation mode            
                thumbnailGraph.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;                 
                thumbnailGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;            
                thumbnailGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;                                // Redraw the image          
                thumbnailGraph.DrawImage(image, destinationRectangle);       
            }       
            finally        
            {             // Dispose the Graphics object             
                if (thumbnailGraph != null) thumbnailGraph.Dispose();        
            }         // Return the newly created thumbnail         
            // The caller owns the returned Bitmap and must dispose it; the source image is not
            // disposed here.
            return thumbnailImage;    
        }

        private float CalculateScalingRatio(Size originalSize, Size targetSize)
        {
            float aspectRatioImage = (float)originalSize.Width / (float)originalSize.Height;         
            float aspectRatioTarget = (float)targetSize.Width / (float)targetSize.Height;
            float scalingRatio = 0f;         // Set the dimensions according to           
            // the aspect ratio of the target and scale factor of the original image                  
            if (aspectRatioTarget >= aspectRatioImage)
            {
                scalingRatio = (float)targetSize.Width / (float)originalSize.Width;
            }
            else
            {
                scalingRatio = (float)targetSize.Height / (float)originalSize.Height;
            }
            return scalingRatio;
        }

		/// <summary>
		/// imageToByteArray and byteArrayToImage are static counterparts of each other, both using
		/// ImageConverter.
		/// </summary>
		public static byte[] imageToByteArray(System.Drawing.Image imageIn)
		{
			ImageConverter converter = new ImageConverter();
			return (byte[])converter.ConvertTo(imageIn, typeof(byte[]));
		}

		public static System.Drawing.Image byteArrayToImage(byte[] byteArrayIn)
		{
			ImageConverter converter = new ImageConverter();
			return (System.Drawing.Image)converter.ConvertFrom(byteArrayIn);
		}
    }
}

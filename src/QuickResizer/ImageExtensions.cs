using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace QuickResizer
{
    public static class ImageExtensions
    {
        /// <summary>
        /// Encodes the image in the given format into a new stream positioned at its start.
        /// </summary>
        public static Stream ToStream(this Image image, ImageFormat format)
        {
            MemoryStream stream = new MemoryStream();
            image.Save(stream, format);
            stream.Position = 0;
            return stream;
        }
    }
}

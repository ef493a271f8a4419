/*
 * Encodes a bitmap to JPEG in a new MemoryStream with the platform's image provider and rewinds it
 * to position zero for reading; the caller owns the stream.
 */
using System.IO;
using Monosyne;
using Monosyne.Images;
using Monosyne.Media;

namespace Slots.Common.Helpers
{
    public static class ImageEncoderUtils
    {
        public static Stream Encode(Game game, BitmapImage image)
        {
            var encoder = (IImageProvider)game.Platform.GetMediaProvider(typeof(IImageProvider));
            var stream = new MemoryStream();
            encoder.Encode(stream, image, ImageFormat.Jpeg);
            stream.Seek(0, SeekOrigin.Begin);

            return stream;
        }
    }
}

using System;
using System.IO;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Sprite;

namespace Slots.Common.Models
{
    /// <summary>
    /// A node that shows an image got from the web (dynamic assets, icons, in-app images): the image comes as a
    /// stream or as a sprite frame sheet, and is drawn by the sprite node it holds.
    /// </summary>
    public class WebImageNode : ContainerNode
    {
        private Stream _stream;
        private SpriteFrameSheet _spriteFrameSheet;

        public WebImageNode(IGame game) : base(game)
        {
            SpriteReferenceNode = new SpriteNode { Id = "web_image" };
            AddChild(SpriteReferenceNode);
        }

        /// <summary>The node that draws the image.</summary>
        public SpriteNode SpriteReferenceNode { get; }

        /// <summary>The image data; setting it shows the image, sized as its header says.</summary>
        public Stream Stream
        {
            get => _stream;
            set
            {
                if (ReferenceEquals(_stream, value))
                    return;
                _stream?.Dispose();
                _stream = value;
                if (_stream != null && TryReadImageSize(_stream, out Size size))
                    SpriteReferenceNode.SpriteRenderer.Size = size;
            }
        }

        /// <summary>The image as a sprite frame sheet; its first frame is shown.</summary>
        public SpriteFrameSheet SpriteFrameSheetReference
        {
            get => _spriteFrameSheet;
            set
            {
                _spriteFrameSheet = value;
                SpriteReferenceNode.SpriteRenderer.SpriteName = value == null ? null : value.Frames.Count > 0 ? value.Frames[0] : value.Name;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _stream?.Dispose();
                _stream = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>Reads width and height from a PNG header; other formats keep the current size.</summary>
        private static bool TryReadImageSize(Stream stream, out Size size)
        {
            size = default;
            if (!stream.CanSeek || !stream.CanRead)
                return false;
            long position = stream.Position;
            try
            {
                var header = new byte[24];
                stream.Position = 0;
                if (stream.Read(header, 0, header.Length) < header.Length)
                    return false;
                bool isPng = header[0] == 0x89 && header[1] == 'P' && header[2] == 'N' && header[3] == 'G';
                if (!isPng)
                    return false;
                int width = header[16] << 24 | header[17] << 16 | header[18] << 8 | header[19];
                int height = header[20] << 24 | header[21] << 16 | header[22] << 8 | header[23];
                size = new Size(width, height);
                return true;
            }
            finally
            {
                stream.Position = position;
            }
        }
    }
}

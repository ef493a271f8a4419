namespace Slots.Common.Models
{
    using System.IO;
    using System.Linq;
    using Monosyne;
    using Monosyne.Scene.V3;
    using Monosyne.Sprite;

    /// <summary>
    /// A node showing an image that was loaded from the web (a dynamic asset, an icon): the image comes as a stream
    /// or as a sprite frame sheet, and its sprite node (<see cref="SpriteReferenceNode"/>) draws it.
    /// </summary>
    public class WebImageNode : ControlNode
    {
        private Stream _stream;
        private SpriteFrameSheet _spriteFrameSheet;

        public WebImageNode(IGame game) : base(game)
        {
            SpriteReferenceNode = new SpriteNode { Id = "webImage" };
            AddChild(SpriteReferenceNode);
        }

        /// <summary>A node for an image that the web image loader loads (in its queue, when asked).</summary>
        public WebImageNode(IGame game, IWebImageLoader webImageLoader, bool loadInQueue) : this(game)
        {
            WebImageLoader = webImageLoader;
            LoadInQueue = loadInQueue;
        }

        /// <summary>The loader of the node's image.</summary>
        public IWebImageLoader WebImageLoader { get; }

        /// <summary>Whether the image is loaded in the loader's queue.</summary>
        public bool LoadInQueue { get; }

        /// <summary>The sprite node that draws the image.</summary>
        public SpriteNode SpriteReferenceNode { get; }

        /// <summary>The image data; the node owns it and disposes it with itself.</summary>
        public Stream Stream
        {
            get => _stream;
            set
            {
                if (_stream != null && _stream != value)
                {
                    _stream.Dispose();
                }

                _stream = value;
            }
        }

        /// <summary>The sprite frame sheet of the image; its first frame is drawn.</summary>
        public SpriteFrameSheet SpriteFrameSheetReference
        {
            get => _spriteFrameSheet;
            set
            {
                _spriteFrameSheet = value;
                SpriteReferenceNode.SpriteRenderer.SpriteName = value?.Frames.FirstOrDefault() ?? value?.Name;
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
    }
}

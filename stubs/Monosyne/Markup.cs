// Stand-in for the Monosyne engine's text markup: the markup creators with which a text renderer reads tags in its
// text (colour, font), and the engine's default set of them. Plain: a creator keeps its name; the text is kept as given.
using System.Collections.Generic;

namespace Monosyne.Glyph
{
    /// <summary>Reads a text's markup tags for a text renderer.</summary>
    public class MarkupCreator
    {
        public MarkupCreator(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>The engine's markup creators: [0] plain text, [1] text with markup tags.</summary>
    public static class MarkUpCollection
    {
        public static readonly IReadOnlyList<MarkupCreator> DefaultMarkup = new[] { new MarkupCreator("plain"), new MarkupCreator("markup") };
    }
}

namespace Monosyne.Renderers
{
    public partial class TextRenderer
    {
        /// <summary>How the text's markup is read (null: the text is plain).</summary>
        public Monosyne.Glyph.MarkupCreator MarkupCreator { get; set; }
    }
}

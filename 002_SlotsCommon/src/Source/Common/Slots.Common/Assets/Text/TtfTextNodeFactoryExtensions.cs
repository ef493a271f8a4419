/*
 * Extensions that create ttf text nodes with empty text, a font name resolved through the given
 * content manager and the parameters' stretch mode, optionally added straight to a container.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;

namespace Slots.Common.Assets.Text
{
    /// <summary>The dynamic-assets text facades' ways of making a ttf text node: its font from the given content manager.</summary>
    public static class TtfTextNodeFactoryExtensions
    {
        public static TtfTextNode2 Create(this TtfTextNodeFactory factory, IContentManager contentManager, TtfTextParameters parameters)
        {
            // The node starts with empty text; the font and renderer settings come from the
            // parameters.
            var node = factory.Create(string.Empty);
            node.ContentManager = contentManager;
            node.FontName = parameters.FontName;
            node.TextRenderer.StretchMode = parameters.TextStretchMode;
            return node;
        }

        /// <summary>
        /// Returns the node already added as a child of the container.
        /// </summary>
        public static TtfTextNode2 CreateInContainer(this TtfTextNodeFactory factory, ContainerNode container, IContentManager contentManager, TtfTextParameters parameters)
        {
            var node = factory.Create(contentManager, parameters);
            container.AddChild(node);
            return node;
        }
    }
}

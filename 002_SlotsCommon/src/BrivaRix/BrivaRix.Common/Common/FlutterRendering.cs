/*
 * Plain data classes for a snapshot of graphics render state: blend and scissor flags, bound
 * texture units, program, buffer and framebuffer bindings, blend function, enabled vertex
 * attribute arrays, viewport and scissor box, plus a viewport scale override.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;
using Monosyne.Ext;
using Monosyne.Graphics;
using MonosyneRectangle = Monosyne.Scene.Positioning.Rectangle;

namespace Slots.Common
{
    public class RenderState
    {
        /// <summary>
        /// Scalars are nullable, so an unset value stays distinct from zero or false.
        /// </summary>
        public bool? blend { get; set; }
        public bool? scissorTest { get; set; }
        public int? activeTexture { get; set; }
        public TextureModel[] textureUnits { get; set; }
        public int? program { get; set; }
        public int? framebufferBinding { get; set; }
        public int? renderbufferBinding { get; set; }
        public int? elementArrayBinding { get; set; }
        public int? arrayBufferBinding { get; set; }
        public int[] blendFuncSeparate { get; set; }
        public int[] enabledVertexAttribArrays { get; set; }
        public int[] viewport { get; set; }
        public int[] scissorBox { get; set; }
        public Overrides overrides { get; set; }
    }

    public class TextureModel
    {
        public int target { get; set; }
        public int texture { get; set; }
    }

    public class Overrides
    {
        public ViewportScale viewportScale { get; set; }
    }

    public class ViewportScale
    {
        public float x { get; set; }
        public float y { get; set; }

        /// <summary>
        /// This is the only constructor and it takes both scale factors; there is no parameterless
        /// one.
        /// </summary>
        public ViewportScale(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }
}

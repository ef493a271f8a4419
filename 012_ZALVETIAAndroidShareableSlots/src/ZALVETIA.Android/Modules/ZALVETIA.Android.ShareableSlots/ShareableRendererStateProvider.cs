/*
 * Builds a RenderState snapshot of the current OpenGL ES state and returns it. Blend, rasterizer,
 * viewport and scissor values come from the engine's state. Texture, program and buffer bindings
 * are queried from GL directly. PostRender does nothing with the snapshot.
 */
using System.Collections.Generic;
using Monosyne.Graphics;
using OpenTK.Graphics.ES20;
using TextureUnit = OpenTK.Graphics.ES20.TextureUnit;
using Slots.Common;

namespace ZALVETIA.Android.ShareableSlots
{
   public class ShareableRendererStateProvider : IShareableRendererStateProvider
   {
      public RenderState GetRendererState(RenderContext renderContext)
      {
         RenderState result = new RenderState();
         IImmediateContext immediateContext = renderContext.GraphicsDevice.ImmediateContext;
         var blenDescription = immediateContext.BlendState.Description;
         var rendererDescription = immediateContext.RasterizerContext.State.Description;
         var immediateRendererContext = immediateContext.RasterizerContext;
         var viewport = immediateRendererContext.ViewPort;
         var rt = renderContext.DeviceContext.CurrentTargetView;
         var bufferScissor = immediateRendererContext.Scissor;

         List<TextureModel> textureUnits = new List<TextureModel>();

         // The active unit is read first because the loop switches units and must restore it
         // afterwards. GL reports the unit as its enum value, for example Texture0 + 1 for unit 1,
         // so the value casts straight back.
         int activeTexture = GetGlInt(GetPName.ActiveTexture);

         // GL.ACTIVE_TEXTURE > GL.TEXTURE0
         for (int i = 0; i < 3; i++)
         {
            // Only units 0 to 2 are sampled. target holds the unit index, not a GL texture target,
            // and texture is the 2D binding on that unit.
            GL.ActiveTexture((TextureUnit)((int)TextureUnit.Texture0 + i));
            textureUnits.Add(new TextureModel()
            {
               target = i,
               texture = GetGlInt(GetPName.TextureBinding2D)
            });
         }

         GL.ActiveTexture((TextureUnit)activeTexture);

         result.blend = blenDescription.Enable;
         result.scissorTest = rendererDescription.ScissorTestEnable;
         result.activeTexture = activeTexture;
         result.textureUnits = textureUnits.ToArray();
         result.program = GetGlInt(GetPName.CurrentProgram);
         result.framebufferBinding = GetGlInt(GetPName.FramebufferBinding);
         result.renderbufferBinding = GetGlInt(GetPName.RenderbufferBinding);
         result.elementArrayBinding = GetGlInt(GetPName.ElementArrayBufferBinding);
         result.arrayBufferBinding = GetGlInt(GetPName.ArrayBufferBinding);
         result.blendFuncSeparate = new int[]
         {
            (int)blenDescription.SourceBlendFactor, (int)blenDescription.DestinationBlendFactor,
            (int)blenDescription.SourceAlphaBlendFactor, (int)blenDescription.DestinationAlphaBlendFactor
         };

         // The origin comes from the engine viewport, but the width and height come from the
         // current render target.
         result.viewport = new int[] { viewport.Left, viewport.Top, rt.Width, rt.Height };
         result.scissorBox = new int[] { bufferScissor.X, bufferScissor.Y, bufferScissor.Width, bufferScissor.Height };
         return result;
      }

      public void PostRender(RenderContext renderContext, RenderState renderState)
      {
      }

      /// <summary>
      /// Reads one integer through glGetIntegerv for the given parameter.
      /// </summary>
      private int GetGlInt(GetPName pName)
      {
         GL.GetInteger(pName, out var value);
         return value;
      }
   }
}

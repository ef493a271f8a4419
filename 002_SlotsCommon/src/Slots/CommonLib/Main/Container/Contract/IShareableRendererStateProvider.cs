/*
 * Gets a RenderState for a RenderContext; PostRender takes the context together with a
 * RenderState.
 */
using Monosyne.Graphics;
namespace Slots.Common
{
    public interface IShareableRendererStateProvider
    {
        RenderState GetRendererState(RenderContext renderContext);

        void PostRender(RenderContext renderContext, RenderState renderState);
    }
}

/*
 * Builds a BaseReferenceRenderNode for a game and returns it only through the
 * IBaseReferenceRenderObject interface.
 */
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.ReferenceAnimation
{
    public static class BaseReferenceRenderFactory
    {
        public static IBaseReferenceRenderObject CreateBaseReferenceRenderObject(Monosyne.Game game)
        {
            return new BaseReferenceRenderNode(game);
        }
    }
}

/*
 * Returns one scene node on each request.
 */
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot290.Utils.Node
{
    public interface ISlot290NodeSceneProvider
    {
        AbstractNode GetNode();
    }
}

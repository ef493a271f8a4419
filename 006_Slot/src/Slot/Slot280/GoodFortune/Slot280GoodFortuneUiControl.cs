/*
 * UI control loaded from the good fortune scene resource. ShowAsync plays the scene object's show
 * animation and returns a task bound to the given token.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot280.GoodFortune;

[SlotResource("slot/good_fortune/scene.object")]
internal class Slot280GoodFortuneUiControl : UiControl
{
    public Slot280GoodFortuneUiControl(AbstractNode rootNode) 
        : base(rootNode)
    {
    }

    public Task ShowAsync(CancellationToken token)
    {
        var show = _sceneObject.GetAnimation("show");
        return _sceneObject.StartActionAsync(show, token).WithCancellation(token);
    }
}

/*
 * Crafting collect popup with a Unit result, an animation holder and a collect button event.
 */
using System;
using Monosyne.Scene.V3;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Crafting.Interfaces
{
    public interface ICraftingCollectPopup
        : IContentViewWithResult<Monosyne.Unit>
    {
        ContainerNode AnimationHolder { get; }
        event Action CollectButtonClicked;
    }
}

/*
 * The crafting complete popup has a Unit result and supports back navigation and orientation
 * changes. It raises CollectButtonClicked and exposes a craft holder. It takes cooking points and
 * a name as strings, plus an image node. It plays an outro that can be awaited and can hide its
 * extra reward control.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Crafting;
using Slots.Common.Models;
using Slots.Common.Navigation;
using Monosyne;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Crafting.Popups
{
    public interface ICraftingCompletePopup
        : IPopupV3<Unit>
            , INavigationBackSupport, IChangeOrientationSupport
    {
        event Action CollectButtonClicked;
        ContainerNode CraftHolder { get; }
        void SetCookingPrize(string cookingPoints);
        void SetNameText(string name);
        void SetImage(WebImageNode win);
        Task PlayOutroAnimationAsync(CancellationToken token);
        void HideExtraRewardControl();
    }
}

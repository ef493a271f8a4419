/*
 * A selectable set entry in the joker picker. It passes itself to Clicked, so one handler can
 * serve many entries, and it has a checked state, an icon holder, item counts and a selection
 * animation toggle.
 */
using System;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.SetPickerPopup
{
    public interface IJokerSetUiControl
    {
        event Action<IJokerSetUiControl> Clicked;
        bool IsChecked { get; set; }
        ContainerNode SetIconHolder { get; }
        /// <summary>
        /// The collected count comes first and the total second, the reverse of the top panel's
        /// SetTotalItemsCount.
        /// </summary>
        void SetTotalItemsCount(int collectedCardCount, int allCardsCount);
        void ToggleSelectedAnimation(bool shouldHide);
    }
}

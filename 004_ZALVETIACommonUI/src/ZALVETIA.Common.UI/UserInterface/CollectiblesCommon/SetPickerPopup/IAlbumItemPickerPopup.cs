/*
 * A picker popup with two states, choosing a set and choosing an item, and ShowItemPickerState
 * takes the chosen set's name. It exposes holders for the card layout, the set list and the
 * background, and raises select-set, select-item and back events. It takes a page items control as
 * its card layout template and can enable or disable its select buttons.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.GroupPages;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.SetPickerPopup
{
    public interface IAlbumItemPickerPopup
    {
        ContainerNode CardLayoutHolder { get; }
        LinearLayoutGroupNode SetsHolder { get; }
        ContainerNode BackgroundHolder { get; }
        event Action SelectSetButtonClicked;
        event Action BackButtonClicked;

        event Action SelectItemButtonClicked;

        void SetCardLayoutTemplate(IAlbumGroupPageItemsUiControl pageUiControl);

        void ShowSetPickerState();

        void ShowItemPickerState(string setName);

        void EnableSelectButton();

        void DisableSelectButton();

        void ChangeSelectItemButtonState(bool isActive);
    }
}

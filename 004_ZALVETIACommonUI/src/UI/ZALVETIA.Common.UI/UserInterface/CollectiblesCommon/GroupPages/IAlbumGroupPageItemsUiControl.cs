/*
 * Per-card contract for an album group page: most members take a card number that picks one card.
 * Through that number a caller sets the card's rarity, holder, checkbox, item and background
 * states, or fetches its image holder, background node, button or checkbox. SetGroupTemplate
 * applies a card layout template. Power items have their own holder state, their own tutorial
 * button visibility and a tooltip click event.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.RomanRiddle.GroupPages;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.GroupPages
{
    public interface IAlbumGroupPageItemsUiControl
    {
        event Action PowerItemTooltipClicked;
        AbstractNode Scene { get; }
        void SetCardRarityLevel(int cardNumber, int rarityLevel, bool isCollected, bool isNew);
        void SetCardHolderState(int cardNumber, bool isNew, bool isCollected);
        void SetCheckBoxState(int cardNumber, bool isCollected);
        void SetItemState(int cardNumber, bool isCollected);
        void SetBackgroundState(int cardNumber, ItemBackgroundStates backgroundStates);

        ContainerNode GetCardImageHolder(int cardNumber);

        AbstractNode GetItemBackground(int cardNumber);

        ButtonNode GetCardButton(int cardNumber);

        CheckBoxNode GetCheckBox(int cardNumber);

        void PlayNewItemSound();

        void SetPowerItemsTutorialButtonVisibility(bool visible);
        void SetGroupTemplate(CardLayoutTemplate cardLayoutTemplate);
        void SetPowerCardHolderState(int cardNumber, bool isNew);
    }
}

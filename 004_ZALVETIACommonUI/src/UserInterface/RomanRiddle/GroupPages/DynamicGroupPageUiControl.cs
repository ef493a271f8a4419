/*
 * Drives a card page that has thirteen card slots, changing each slot only by posting named events
 * to its scene nodes' state machines. InitializeComponents, in the generated part of the class,
 * looks up every node by id under the cardLayoutTemplate node. OnInitialize then groups each
 * slot's nodes into a CardSceneItemModel and maps each supported layout to the method that sends
 * its event. Every per-card method indexes that list with a zero-based cardNumber, so it works
 * only after OnInitialize has run. Events are plain strings that must match the states defined in
 * the scene resource.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.GroupPages;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.GroupPages
{
    [DynamicSceneResource("{RomanRiddle}/CardLayoutTemplates/scene.object", AsyncStates.Unloaded)]
    public partial class DynamicGroupPageUiControl : UiControl, IAlbumGroupPageItemsUiControl
    {
        /// <summary>
        /// One model per slot, in slot order: index 0 holds the ItemStates1 nodes and index 12
        /// holds the ItemStates13 nodes.
        /// </summary>
        private List<CardSceneItemModel> _cardSceneItemModels;
        /// <summary>
        /// Maps each supported layout to the method that sends its event to _cardLayoutTemplate.
        /// SetGroupTemplate can only switch to layouts listed here.
        /// </summary>
        private Dictionary<CardLayoutTemplate, Action> _cardLayoutTemplates;

        /// <summary>
        /// Exposes the control itself as the scene node that callers attach or show.
        /// </summary>
        public AbstractNode Scene
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Forwards subscriptions straight to the powerInfo button. _powerInfo is set only in
        /// InitializeComponents, so handlers must be added after that has run.
        /// </summary>
        public event Action PowerItemTooltipClicked
        {
            add
            {
                _powerInfo.Clicked += value;
            }
            remove
            {
                _powerInfo.Clicked -= value;
            }
        }

        public DynamicGroupPageUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Runs base.OnInitialize first so the fields it reads are set before the lists are built
        /// from them.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The entry order fixes the meaning of cardNumber. Reordering entries changes which
            // scene slot every index-based call reaches. With 13 entries, valid indexes are 0 to
            // 12, and any other index makes the List indexer throw.
            _cardSceneItemModels = new List<CardSceneItemModel>
            {
                new CardSceneItemModel(_itemStates1item, _itemStates1Itembtn, _itemStates1starsBtn, _itemStates1itemimageHolder,
                                       _itemStates1stars, _itemStates1bgStates, _itemStates1checkboxStatescheckbox,
                                       _itemStates1checkboxStates),
                new CardSceneItemModel(_itemStates2item, _itemStates2Itembtn, _itemStates2starsBtn, _itemStates2itemimageHolder,
                                       _itemStates2stars, _itemStates2bgStates, _itemStates2checkboxStatescheckbox,
                                       _itemStates2checkboxStates),
                new CardSceneItemModel(_itemStates3item, _itemStates3Itembtn, _itemStates3starsBtn, _itemStates3itemimageHolder,
                                       _itemStates3stars, _itemStates3bgStates, _itemStates3checkboxStatescheckbox,
                                       _itemStates3checkboxStates),
                new CardSceneItemModel(_itemStates4item, _itemStates4Itembtn, _itemStates4starsBtn, _itemStates4itemimageHolder,
                                       _itemStates4stars, _itemStates4bgStates, _itemStates4checkboxStatescheckbox,
                                       _itemStates4checkboxStates),
                new CardSceneItemModel(_itemStates5item, _itemStates5Itembtn, _itemStates5starsBtn, _itemStates5itemimageHolder,
                                       _itemStates5stars, _itemStates5bgStates, _itemStates5checkboxStatescheckbox,
                                       _itemStates5checkboxStates),
                new CardSceneItemModel(_itemStates6item, _itemStates6Itembtn, _itemStates6starsBtn, _itemStates6itemimageHolder,
                                       _itemStates6stars, _itemStates6bgStates, _itemStates6checkboxStatescheckbox,
                                       _itemStates6checkboxStates),
                new CardSceneItemModel(_itemStates7item, _itemStates7Itembtn, _itemStates7starsBtn, _itemStates7itemimageHolder,
                                       _itemStates7stars, _itemStates7bgStates, _itemStates7checkboxStatescheckbox,
                                       _itemStates7checkboxStates),
                new CardSceneItemModel(_itemStates8item, _itemStates8Itembtn, _itemStates8starsBtn, _itemStates8itemimageHolder,
                                       _itemStates8stars, _itemStates8bgStates, _itemStates8checkboxStatescheckbox,
                                       _itemStates8checkboxStates),
                new CardSceneItemModel(_itemStates9item, _itemStates9Itembtn, _itemStates9starsBtn, _itemStates9itemimageHolder,
                                       _itemStates9stars, _itemStates9bgStates, _itemStates9checkboxStatescheckbox,
                                       _itemStates9checkboxStates),
                new CardSceneItemModel(_itemStates10item, _itemStates10Itembtn, _itemStates10starsBtn, _itemStates10itemimageHolder,
                                       _itemStates10stars, _itemStates10bgStates, _itemStates10checkboxStatescheckbox,
                                       _itemStates10checkboxStates),
                new CardSceneItemModel(_itemStates11item, _itemStates11Itembtn, _itemStates11starsBtn, _itemStates11itemimageHolder,
                                       _itemStates11stars, _itemStates11bgStates, _itemStates11checkboxStatescheckbox,
                                       _itemStates11checkboxStates),
                new CardSceneItemModel(_itemStates12item, _itemStates12Itembtn, _itemStates12starsBtn, _itemStates12itemimageHolder,
                                       _itemStates12stars, _itemStates12bgStates, _itemStates12checkboxStatescheckbox,
                                       _itemStates12checkboxStates),
                new CardSceneItemModel(_itemStates13item, _itemStates13Itembtn, _itemStates13starsBtn, _itemStates13itemimageHolder,
                                       _itemStates13stars, _itemStates13bgStates, _itemStates13checkboxStatescheckbox,
                                       _itemStates13checkboxStates),
            };

            // Only three layouts are registered. Any other CardLayoutTemplate value passed to
            // SetGroupTemplate throws KeyNotFoundException.
            _cardLayoutTemplates = new Dictionary<CardLayoutTemplate, Action>
            {
                {CardLayoutTemplate.Common11Pegasus1Group, CardLayoutTemplate_11Common1Pegasus},
                {CardLayoutTemplate.Common11Pegasus2Group, CardLayoutTemplate_11Common2Pegasus },
                {CardLayoutTemplate.Common12Pegasus1Group, CardLayoutTemplate_12Common1Pegasus}
            };
        }

        /// <summary>
        /// Builds the event name from the star count and collection flags. A rarityLevel outside 1
        /// to 5 matches no case and posts nothing, so the stars keep their previous state.
        /// </summary>
        public void SetCardRarityLevel(int cardNumber, int rarityLevel, bool isCollected, bool isNew)
        {
            var starsComponent = _cardSceneItemModels[cardNumber].CardStarsObject;

            switch(rarityLevel)
            {
                case 1:
                    // Not collected always gives the dark variant, and isNew is ignored then.
                    // Collected and new gives the animated variant. For example, rarity 1 with
                    // isCollected true and isNew false posts "1_stars".
                    starsComponent.PostStateMachineEvent(isCollected ? isNew ? "1_stars_anim" : "1_stars" : "1_stars_dark");
                    break;
                case 2:
                    starsComponent.PostStateMachineEvent(isCollected ? isNew ? "2_stars_anim" : "2_stars" : "2_stars_dark");
                    break;
                case 3:
                    starsComponent.PostStateMachineEvent(isCollected ? isNew ? "3_stars_anim" : "3_stars" : "3_stars_dark");
                    break;
                case 4:
                    starsComponent.PostStateMachineEvent(isCollected ? isNew ? "4_stars_anim" : "4_stars" : "4_stars_dark");
                    break;
                case 5:
                    starsComponent.PostStateMachineEvent(isCollected ? isNew ? "5_stars_anim" : "5_stars" : "5_stars_dark");
                    break;
            }
        }

        /// <summary>
        /// isNew is checked first, so isNew true posts "collected_anim" even when isCollected is
        /// false. Only when isNew is false does isCollected choose between "collected" and
        /// "not_collected".
        /// </summary>
        public void SetCardHolderState(int cardNumber, bool isNew, bool isCollected)
        {
            _cardSceneItemModels[cardNumber].CardHolder.PostStateMachineEvent(isNew ? "collected_anim" : isCollected ? "collected" : "not_collected");
        }

        /// <summary>
        /// Power cards have no not-collected event here. They end up in either the animated or the
        /// plain collected state.
        /// </summary>
        public void SetPowerCardHolderState(int cardNumber, bool isNew)
        {
            _cardSceneItemModels[cardNumber].CardHolder.PostStateMachineEvent(isNew ? "collected_anim" : "collected");
        }

        /// <summary>
        /// Looks up the layout's delegate and invokes it, which sends the matching event such as
        /// "11Common1Pegasus" to the layout node's state machine.
        /// </summary>
        public void SetGroupTemplate(CardLayoutTemplate cardLayoutTemplate)
        {
            _cardLayoutTemplates[cardLayoutTemplate].Invoke();
        }

        /// <summary>
        /// Returns the slot's image holder node so callers can place card artwork into it.
        /// </summary>
        public ContainerNode GetCardImageHolder(int cardNumber)
        {
            return _cardSceneItemModels[cardNumber].CardImageHolder;
        }

        public AbstractNode GetItemBackground(int cardNumber)
        {
            return _cardSceneItemModels[cardNumber].ItemBackground;
        }

        /// <summary>
        /// Returns the slot's button so callers can attach click handling per card.
        /// </summary>
        public ButtonNode GetCardButton(int cardNumber)
        {
            return _cardSceneItemModels[cardNumber].CardButton;
        }

        public CheckBoxNode GetCheckBox(int cardNumber)
        {
            return _cardSceneItemModels[cardNumber].CheckBox;
        }

        /// <summary>
        /// Has no animated variant. The checkbox states node receives only "collected" or
        /// "not_collected".
        /// </summary>
        public void SetCheckBoxState(int cardNumber, bool isCollected)
        {
            _cardSceneItemModels[cardNumber].CheckBoxStateObject.PostStateMachineEvent(isCollected ? States.Collected : States.NotCollected);
        }

        /// <summary>
        /// Starts from Empty, so Hidden and any enum value without a case both post "empty".
        /// </summary>
        public void SetBackgroundState(int cardNumber, ItemBackgroundStates backgroundStates)
        {
            var state = States.Empty;

            switch (backgroundStates)
            {
                case ItemBackgroundStates.Collected:
                    state = States.Collected;
                    break;

                case ItemBackgroundStates.NotCollected:
                    state = States.NotCollected;
                    break;

                case ItemBackgroundStates.Hidden:
                    state = States.Empty;
                    break;
            }

            _cardSceneItemModels[cardNumber].ItemBackground.PostStateMachineEvent(state);
        }

        /// <summary>
        /// Unlike SetCardHolderState, never plays the collect animation. It posts the plain
        /// "collected" or "not_collected" event to the same holder.
        /// </summary>
        public void SetItemState(int cardNumber, bool isCollected)
        {
            _cardSceneItemModels[cardNumber].CardHolder.PostStateMachineEvent(isCollected ? States.Collected : States.NotCollected);
        }

        /// <summary>
        /// Sends "playNewSound" to the sounds states container node. What is audible depends on the
        /// state the scene defines for that event.
        /// </summary>
        public void PlayNewItemSound()
        {
            SoundsStatesContainer_PlayNewSound();
        }

        /// <summary>
        /// Hides or shows the power info button directly through its Hidden flag, without a state
        /// machine event.
        /// </summary>
        public void SetPowerItemsTutorialButtonVisibility(bool visible)
        {
            _powerInfo.Hidden = !visible;
        }

        /// <summary>
        /// Event names accepted by the scene's state machines. SetCheckBoxState, SetBackgroundState
        /// and SetItemState use these constants. The star and holder methods write the same strings
        /// as literals, so renaming a constant does not change what those methods send.
        /// </summary>
        public static class States
        {
            public const string N11Common1Pegasus = "11Common1Pegasus";
            public const string N12Common1Pegasus = "12Common1Pegasus";
            public const string N11Common2Pegasus = "11Common2Pegasus";
            public const string NotCollected = "not_collected";
            public const string Collected = "collected";
            public const string Empty = "empty";
            public const string CollectedAnim = "collected_anim";
            public const string Default = "default";
            public const string N1StarsDark = "1_stars_dark";
            public const string N1Stars = "1_stars";
            public const string N1StarsAnim = "1_stars_anim";
            public const string N2StarsAnim = "2_stars_anim";
            public const string N2Stars = "2_stars";
            public const string N2StarsDark = "2_stars_dark";
            public const string N3StarsAnim = "3_stars_anim";
            public const string N3Stars = "3_stars";
            public const string N3StarsDark = "3_stars_dark";
            public const string N4StarsAnim = "4_stars_anim";
            public const string N4Stars = "4_stars";
            public const string N4StarsDark = "4_stars_dark";
            public const string N5StarsAnim = "5_stars_anim";
            public const string N5Stars = "5_stars";
            public const string N5StarsDark = "5_stars_dark";
            public const string Up = "up";
            public const string Off = "off";
            public const string On = "on";
            public const string HideNewSound = "hideNewSound";
            public const string PlayNewSound = "playNewSound";
        }
    }
}

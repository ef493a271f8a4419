namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.SidePanel
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using ZALVETIA.Common.UI.Model.Collectibles.Models.Cards;
    using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Helpers;
    using Monosyne.Components;
    using Monosyne.Ext;
    using Monosyne.Layouts.Elements;
    using Monosyne.Renderers;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.API.Model.Collectibles;
    using Slots.Common.Models;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using Core;
    using Monosyne;

    /// <summary>
    /// 	Represents sidepanel control.
    /// </summary>
    [SceneResource("CollectiblesCommon/SidePanel/collectiblesPanel.object")]
    public class CollectiblesSidePanelUiControl : UiControl
    {
        #region Constants

        /// <summary>
        /// 	Defines sidepanel states.
        /// </summary>
        public static class States
        {
            #region Constants

            /// <summary>
            /// 	Up animation state.
            /// </summary>
            public const string Up = "up";

            /// <summary>
            /// 	On animation state.
            /// </summary>
            public const string On = "on";

            /// <summary>
            /// 	Off animation state.
            /// </summary>
            public const string Off = "off";

            /// <summary>
            /// 	Disable animation state.
            /// </summary>
            public const string Disable = "disable";

            /// <summary>
            /// 	Static animation state.
            /// </summary>
            public const string Static = "static";

            /// <summary>
            /// 	Animation state used before animation with stars will be shown.
            /// </summary>
            public const string Anim = "anim";

            /// <summary>
            /// 	Star converter state - shows stars balance.
            /// </summary>
            public const string StarConverter = "starConverter";

            /// <summary>
            /// 	Items counter state - shows amount of collected cards in a set.
            /// </summary>
            public const string ItemsCounter = "itemsCounter";

            /// <summary>
            /// 	Initial state - hides some targets.
            /// </summary>
            public const string Init = "init";

            #endregion
        }

        #endregion

        #region Fields

        private ScrollAreaNode _scrollArea;

        #endregion

        #region Components

        /// <summary>
        /// 	Button node. Used for opening a chest with cards.
        /// </summary>
        protected ButtonNode _openBtn;

        /// <summary>
        /// 	Container node. Used for uniting background components.
        /// </summary>
        protected ControlNode _bgHolder;

        /// <summary>
        /// 	Control node. Used for UI animation controlling.
        /// </summary>
        protected ControlNode _buttonStates;

        /// <summary>
        /// 	Control node. Used for UI animation controlling.
        /// </summary>
        protected ControlNode _collectiblesChestStates;

        /// <summary>
        /// 	Control node. Used for UI animation controlling.
        /// </summary>
        protected ControlNode _indicationStates;

        /// <summary>
        /// 	Control node. Used for UI animation controlling.
        /// </summary>
        protected ControlNode _compensation;

        /// <summary>
        /// 	Button node. Used for opening the album.
        /// </summary>
        protected ButtonNode _goToAlbumBtn;

        /// <summary>
        /// 	Container node. Used for uniting components with opened chest.
        /// </summary>
        protected ContainerNode _openChestHolder;

        /// <summary>
        /// 	Control node. Used for UI animation controlling.
        /// </summary>
        protected ControlNode _chestGlowStates;

        /// <summary>
        /// 	Container node. Used for uniting components with a flying chest.
        /// </summary>
        protected ContainerNode _flyingChestHolder;

        /// <summary>
        /// 	Control node. Used for UI animation controlling.
        /// </summary>
        protected ControlNode _itemsCounter;

        /// <summary>
        /// 	Control node. Used for UI animation controlling.
        /// </summary>
        protected ControlNode _particlesState;

        /// <summary>
        /// 	Render states node. Used for UI animation controlling.
        /// </summary>
        protected RenderStatesNode _v;

        /// <summary>
        /// 	Render state node. Used for UI animation controlling.
        /// </summary>
        protected RenderStatesNode _chestIndicatorStates;

        /// <summary>
        /// 	Control node. Used for UI animation controlling.
        /// </summary>
        protected ControlNode _starStates;

        /// <summary>
        /// 	Control node. Used for UI animation controlling.
        /// </summary>
        protected ControlNode _itemStates;

        /// <summary>
        /// 	Control node. Used for UI animation controlling.
        /// </summary>
        protected ControlNode _panelContainer;

        /// <summary>
        /// 	Text node. Shows the amount of collected cards in a set.
        /// </summary>
        protected BitmapTextNode _resourceCountTxt;

        /// <summary>
        /// 	Text node. Shows chest name.
        /// </summary>
        protected BitmapTextNode _chestName;

        /// <summary>
        /// 	Container node. Used for uniting text widgets.
        /// </summary>
        protected ContainerNode _chestSourceText;

        /// <summary>
        /// 	Text node. Shows the amount of stars.
        /// </summary>
        protected BitmapTextNode _starsAmount;

        /// <summary>
        /// 	Text node. Shows total collected cards in all the sets.
        /// </summary>
        protected BitmapTextNode _itemsAmount;

        /// <summary>
        /// 	Layout group node. Contains sidepanel item controls.
        /// </summary>
        protected LinearLayoutGroupNode _contentContainer;

        /// <summary>
        /// 	Text node. Shows chest source.
        /// </summary>
        protected BitmapTextNode _txt;

        /// <summary>
        /// Gets stars balance holder.
        /// </summary>
        public BitmapTextNode StarBalanceHolder => _starsAmount;

        #endregion

        #region Events

        /// <summary>
        /// 	Occurs on album button clicked.
        /// </summary>
        public event Action OpenAlbumEvent;

        /// <summary>
        /// 	Occurs on open chest button clicked.
        /// </summary>
        public event Action OpenChestEvent;

        #endregion

        #region Construction

        /// <summary>
        /// 	Initializes sidepanel control.
        /// </summary>
        /// <param name="rootNode">Root node.</param>
        public CollectiblesSidePanelUiControl(ContainerNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// 	Called when sidepanel is being initialized.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _scrollArea = new ScrollAreaNode(Game, Size.Empty, 0);

            var list = (ContainerNode)_contentContainer.Parent;
            list.RemoveAllChildren();
            _scrollArea.AddContent(_contentContainer);
            list.AddChild(_scrollArea);

            _goToAlbumBtn.Clicked += GoToAlbumButtonClicked;
            _openBtn.Clicked += OpenChestButtonClicked;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds the sidepanel background to its container.
        /// </summary>
        /// <param name="image">Background image.</param>
        public void SetupPanelBackground(WebImageNode image) => _bgHolder.AddChild(image);

        /// <summary>
        /// 	Sets chest specific information.
        /// </summary>
        /// <param name="collectedCardsInfo">Cards information in a set.</param>
        public void SetChestInfo(IList<CardInfo> collectedCardsInfo)
        {
            _resourceCountTxt.TextLineRenderer.Text = collectedCardsInfo.Count.ToString();
        }

        /// <summary>
        /// 	Adds sidepanel items controls to scroll area.
        /// </summary>
        /// <param name="itemControls">Items controls.</param>
        public void AddItemControls(List<CollectiblesSidePanelItemUiControl> itemControls)
        {
            foreach (var item in itemControls)
            {
                _contentContainer.AddLayoutElementAsChild(item);
                item.ResourceItemStates_Anim();
                item.StartRarityAnimation();
            }

            _contentContainer.AbstractLayoutGroup.GetElementInfo(out var elementInfo);

            var scrollAreaHeight = elementInfo.Height.MinimumSize > _contentContainer.BoundingRect.Height
                ? elementInfo.Height.MinimumSize - _contentContainer.BoundingRect.Height
                : 0;

            _scrollArea.ContentSize = new Size(0, scrollAreaHeight);
            _scrollArea.TouchableArea = new Rectangle(0, 0, _contentContainer.BoundingRect.Width, _contentContainer.BoundingRect.Height);
            _scrollArea.ScrollTo(new Vector2D(0, scrollAreaHeight));
        }

        /// <summary>
        /// 	Performs opened chest animation.
        /// </summary>
        /// <param name="flyingChestIcon">Container with flying chest icon.</param>
        /// <param name="chestName">Chest name.</param>
        /// <param name="triggerType">Chest source trigger.</param>
        /// <param name="openedChestIcon">Container with opened chest icon.</param>
        /// <param name="token">Cancellation token.</param>
        public async Task SetupChestAnimation(WebImageNode flyingChestIcon, string chestName, CollectiblesTriggerType triggerType, WebImageNode openedChestIcon, CancellationToken token)
        {
            SetupFlyingChest(flyingChestIcon);
            SetChestTitle(chestName);
            SetChestSource(triggerType);
            CollectiblesChestStates_Anim();
            SetupOpenedChest(openedChestIcon);
            await _collectiblesChestStates.PostStateMachineEventAsync("anim", token);
            CollectiblesChestStates_Static();
        }

        /// <summary>
        /// 	Sets container with opened chest icon.
        /// </summary>
        /// <param name="image">Container with opened chest icon.</param>
        public void SetupOpenedChest(WebImageNode image)
        {
            _openChestHolder.AddChild(image);
            ChestGlowStates_On();
        }

        /// <summary>
        /// 	Removes opened chest icon and panel items controls.
        /// </summary>
        public void ClearPanelInfo()
        {
            _contentContainer.RemoveAllChildren(ComponentRemoveMode.AllowGarbaging);
            _openChestHolder.RemoveAllChildren(ComponentRemoveMode.AllowGarbaging);

            ButtonStates_Off();
            ChestGlowStates_Off();
            ItemsCounter_Off();
            StarStates_Init();
            ItemStates_Init();
        }

        /// <summary>
        /// 	Prepares sidepanel elements for animation.
        /// </summary>

        public void ShowPanelInfo()
        {
            ButtonStates_On();
            IndicationStates_StarConverter();
            ItemsCounter_On();
        }

        /// <summary>
        /// 	Shows stars balance.
        /// </summary>
        public void ShowStarsBalance() => StarStates_On();

        /// <summary>
        /// 	Hides star balance state.
        /// </summary>
        /// <param name="token">Cancellation token.</param>
        public async Task HideStarsBalance(CancellationToken token)
        {
            await _starStates.PostStateMachineEventAsync("off", token);
            StarStates_Init();
        }

        /// <summary>
        /// 	Shows cards collection progress.
        /// </summary>
        /// <param name="collectedCardsAmount">Collected cards amount.</param>
        /// <param name="totalCardsAmount">Total cards amount.</param>
        public void ShowItemsAmountIndication(int collectedCardsAmount, int totalCardsAmount)
        {
            IndicationStates_ItemsCounter();
            ItemStates_On();
            _itemsAmount.TextLineRenderer.Text = $"{collectedCardsAmount}/{totalCardsAmount}";
        }

        /// <summary>
        /// 	Sets the hidden flag of the open chest button.
        /// </summary>
        /// <param name="visible">Value assigned to the button's hidden flag.</param>
        public void ChangeChestButtonVisibility(bool visible) => _openBtn.Hidden = visible;

        private void SetupFlyingChest(WebImageNode image)
        {
            _flyingChestHolder.RemoveAllChildren(ComponentRemoveMode.AllowGarbaging);
            _flyingChestHolder.AddChild(image);
        }

        private void SetChestTitle(string chestName) => _chestName.TextRenderer.Text = chestName.ToUpper();

        private void SetChestSource(CollectiblesTriggerType triggerType) => _txt.TextRenderer.Text = CollectiblesChestSourceIndicationHelper.GetTriggerTypeName(triggerType);

        private void GoToAlbumButtonClicked() => OpenAlbumEvent?.Invoke();

        private void OpenChestButtonClicked() => OpenChestEvent?.Invoke();

        /// <summary>
        /// 	Overrides default dispose method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _goToAlbumBtn.Clicked -= GoToAlbumButtonClicked;
            _openBtn.Clicked -= OpenChestButtonClicked;

            ((ContainerNode)_scrollArea.Parent).RemoveChild(_scrollArea, ComponentRemoveMode.AllowGarbaging);
            base.Dispose(disposing);
        }

        #endregion


        #region State Machines Bridges

        public void OpenBtn_Up()
        {
            _openBtn.StateMachine.SendEvent("up");
        }

        public void ButtonStates_On()
        {
            _buttonStates.StateMachine.SendEvent("on");
        }

        public void ButtonStates_Off()
        {
            _buttonStates.StateMachine.SendEvent("off");
        }

        public void GoToAlbumBtn_Up()
        {
            _goToAlbumBtn.StateMachine.SendEvent("up");
        }

        public void GoToAlbumBtn_Disable()
        {
            _goToAlbumBtn.StateMachine.SendEvent("disable");
        }

        public void CollectiblesChestStates_Static()
        {
            _collectiblesChestStates.StateMachine.SendEvent("static");
        }

        public void CollectiblesChestStates_Anim()
        {
            _collectiblesChestStates.StateMachine.SendEvent("anim");
        }

        public void ChestGlowStates_On()
        {
            _chestGlowStates.StateMachine.SendEvent("on");
        }

        public void ChestGlowStates_Off()
        {
            _chestGlowStates.StateMachine.SendEvent("off");
        }

        public void ItemsCounter_On()
        {
            _itemsCounter.StateMachine.SendEvent("on");
        }

        public void ItemsCounter_Off()
        {
            _itemsCounter.StateMachine.SendEvent("off");
        }

        public void IndicationStates_StarConverter()
        {
            _indicationStates.StateMachine.SendEvent("starConverter");
        }

        public void IndicationStates_ItemsCounter()
        {
            _indicationStates.StateMachine.SendEvent("itemsCounter");
        }

        public void StarStates_Init()
        {
            _starStates.StateMachine.SendEvent("init");
        }

        public void StarStates_On()
        {
            _starStates.StateMachine.SendEvent("on");
        }

        public void StarStates_Off()
        {
            _starStates.StateMachine.SendEvent("off");
        }

        public void ItemStates_Init()
        {
            _itemStates.StateMachine.SendEvent("init");
        }

        public void ItemStates_On()
        {
            _itemStates.StateMachine.SendEvent("on");
        }

        public void ItemStates_Off()
        {
            _itemStates.StateMachine.SendEvent("off");
        }

        /// <summary>
        /// 	Initializes child components from scene node.
        /// </summary>
        protected override void InitializeComponents()
        {
            _openBtn = _sceneObject.FindById<ButtonNode>("openBtn");
            _bgHolder = _sceneObject.FindById<ControlNode>("bgHolder");
            _buttonStates = _sceneObject.FindById<ControlNode>("buttonStates");
            _collectiblesChestStates = _sceneObject.FindById<ControlNode>("collectiblesChestStates");
            _indicationStates = _sceneObject.FindById<ControlNode>("indicationStates");
            _compensation = _sceneObject.FindById<ControlNode>("compensation");
            _goToAlbumBtn = _buttonStates.FindById<ButtonNode>("goToAlbumBtn");
            _openChestHolder = _collectiblesChestStates.FindById<ContainerNode>("openChestHolder");
            _chestGlowStates = _collectiblesChestStates.FindById<ControlNode>("chestGlowStates");
            _flyingChestHolder = _collectiblesChestStates.FindById<ContainerNode>("flyingChestHolder");
            _itemsCounter = _collectiblesChestStates.FindById<ControlNode>("itemsCounter");
            _particlesState = _collectiblesChestStates.FindById<ControlNode>("particlesState");
            _v = _collectiblesChestStates.FindById<RenderStatesNode>("v");
            _chestIndicatorStates = _collectiblesChestStates.FindById<RenderStatesNode>("chestIndicatorStates");
            _starStates = _indicationStates.FindById<ControlNode>("starStates");
            _itemStates = _indicationStates.FindById<ControlNode>("itemStates");
            _panelContainer = _compensation.FindById<ControlNode>("panelContainer");
            _resourceCountTxt = _itemsCounter.FindById<BitmapTextNode>("resourceCountTxt");
            _chestName = _v.FindById<BitmapTextNode>("chestName");
            _chestSourceText = _chestIndicatorStates.FindById<ContainerNode>("chestSourceText");
            _starsAmount = _starStates.FindById<BitmapTextNode>("starsAmount");
            _itemsAmount = _itemStates.FindById<BitmapTextNode>("itemsAmount");
            _contentContainer = _panelContainer.FindById<LinearLayoutGroupNode>("contentContainer");
            _txt = _chestSourceText.FindById<BitmapTextNode>("txt");

            base.InitializeComponents();
        }

        #endregion
    }
}

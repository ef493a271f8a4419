namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.SetPickerPopup
{
    using System;
    using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.GroupPages;
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using ZALVETIA.Common.UI.UserInterface.RomanRiddle.GroupPages;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    
    /// <summary>
    /// 	Represents album dynamic item picker popup.
    /// </summary>
    [DynamicSceneResource("{RomanRiddle}/SetPicker/setPickerPopup.object")]
    public class AlbumDynamicItemPickerPopup : PopupV3Layout<Unit>, IAlbumItemPickerPopup
    {
        #region Constants

        /// <summary>
        /// 	Defines album dynamic item picker popup states.
        /// </summary>
        public static class States
        {
            #region Constants

            /// <summary>
            /// 	Set picker state.
            /// </summary>
            public const string SetPicker = "setPicker";

            /// <summary>
            /// 	Item picker state.
            /// </summary>
            public const string ItemPicker = "itemPicker";

            /// <summary>
            /// 	Return to set state.
            /// </summary>
            public const string ReturnToSet = "returnToSet";

            /// <summary>
            /// 	Up animation state.
            /// </summary>
            public const string Up = "up";

            /// <summary>
            /// 	Dis animation state.
            /// </summary>
            public const string Dis = "dis";

            #endregion
        }

        #endregion

        #region Components

        /// <summary>
        /// 	Control node. Used for UI animation controlling.
        /// </summary>
        protected ControlNode _popupStates;

        /// <summary>
        /// 	Container node. Used for item placements.
        /// </summary>
        protected ContainerNode _bgHolder;

        /// <summary>
        /// 	Render states node. Used for UI animation controlling.
        /// </summary>
        protected RenderStatesNode _groupBox;

        /// <summary>
        /// 	Button node. Used for taking action with button.
        /// </summary>
        protected ButtonNode _selectBtn;

        /// <summary>
        /// 	Render states node. Used for UI animation controlling.
        /// </summary>
        protected RenderStatesNode _itemBox;

        /// <summary>
        /// 	Multiline bitmap text node. Used for showing the name of a joker group.
        /// </summary>
        protected MultilineBitmapTextNode _groupName;

        /// <summary>
        /// 	Button node. Used for taking action with button.
        /// </summary>
        protected ButtonNode _arrowBtn;

        /// <summary>
        /// 	Button node. Used for taking action with button.
        /// </summary>
        protected ButtonNode _selectItemBtn;

        /// <summary>
        /// 	Linear layout group node. Contains sets layout elements.
        /// </summary>
        protected LinearLayoutGroupNode _setPlaceholder;

        /// <summary>
        /// 	Container node. Used for uniting components with a selected joker cards.
        /// </summary>
        protected ContainerNode _cardLayoutTemplateHolder;

        #endregion

        #region Properties

        /// <inheritdoc />
        public ContainerNode CardLayoutHolder => _cardLayoutTemplateHolder;

        /// <inheritdoc />
        public LinearLayoutGroupNode SetsHolder => _setPlaceholder;

        public ContainerNode BackgroundHolder => _bgHolder;

        #endregion

        #region Events

        /// <summary>
        /// Occurs when selected set is confirmed.
        /// </summary>
        public event Action SelectSetButtonClicked
        {
            add => _selectBtn.Clicked += value;
            remove => _selectBtn.Clicked -= value;
        }

        /// <summary>
        /// Occurs when we return to set uicontrols state.
        /// </summary>
        public event Action BackButtonClicked
        {
            add => _arrowBtn.Clicked += value;
            remove => _arrowBtn.Clicked -= value;
        }

        /// <summary>
        /// Occurs when selected joker cards are confirmed.
        /// </summary>
        public event Action SelectItemButtonClicked
        {
            add => _selectItemBtn.Clicked += value;
            remove => _selectItemBtn.Clicked -= value;
        }

        #endregion

        #region Construction

        /// <inheritdoc />
        public AlbumDynamicItemPickerPopup(ContainerNode node) : base(node)
        {

        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            base.OnInitialize();
            DisableSelectButton();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Takes collected card controls and sets them into a card layout holder.
        /// </summary>
        /// <param name="pageUiControl">Group page items control.</param>
        public void SetCardLayoutTemplate(IAlbumGroupPageItemsUiControl pageUiControl)
        {
            if (pageUiControl is DynamicGroupPageUiControl dynamicGroupPage)
                CardLayoutHolder.AddChild(dynamicGroupPage);
        }

        /// <summary>
        /// Sets a name for joker group.
        /// </summary>
        /// <param name="setName">Name of the set.</param>
        private void SetGroupName(string setName) => _groupName.TextRenderer.Text = setName;

        /// <inheritdoc />
        public void ShowSetPickerState() => PopupStates_ReturnToSet();

        /// <inheritdoc />
        public void EnableSelectButton() => SelectBtn_Up();

        /// <inheritdoc />
        public void DisableSelectButton() => SelectBtn_Dis();

        /// <inheritdoc />
        public void ShowItemPickerState(string setName)
        {
            PopupStates_ItemPicker();
            SelectItemBtn_Dis();
            SetGroupName(setName);
        }

        /// <inheritdoc />
        public void ChangeSelectItemButtonState(bool isActive)
        {
            if (isActive)
                SelectItemBtn_Up();
            else
                SelectItemBtn_Dis();
        }

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _bgHolder = _popupStates.FindById<ContainerNode>("bgHolder");
            _groupBox = _popupStates.FindById<RenderStatesNode>("groupBox");
            _selectBtn = _popupStates.FindById<ButtonNode>("selectBtn");
            _itemBox = _popupStates.FindById<RenderStatesNode>("itemBox");
            _groupName = _popupStates.FindById<MultilineBitmapTextNode>("groupName");
            _arrowBtn = _popupStates.FindById<ButtonNode>("arrowBtn");
            _selectItemBtn = _popupStates.FindById<ButtonNode>("selectItemBtn");
            _setPlaceholder = _groupBox.FindById<LinearLayoutGroupNode>("setPlaceholder");
            _cardLayoutTemplateHolder = _itemBox.FindById<ContainerNode>("cardLayoutTemplateHolder");

            base.InitializeComponents();
        }

        #region State Machines Bridges

        public void PopupStates_SetPicker()
        {
            _popupStates.StateMachine.SendEvent("setPicker");
        }

        public void PopupStates_ItemPicker()
        {
            _popupStates.StateMachine.SendEvent("itemPicker");
        }

        public void PopupStates_ReturnToSet()
        {
            _popupStates.StateMachine.SendEvent("returnToSet");
        }

        public void SelectBtn_Up()
        {
            _selectBtn.StateMachine.SendEvent("up");
        }

        public void SelectBtn_Dis()
        {
            _selectBtn.StateMachine.SendEvent("dis");
        }

        public void ArrowBtn_Up()
        {
            _arrowBtn.StateMachine.SendEvent("up");
        }

        public void SelectItemBtn_Up()
        {
            _selectItemBtn.StateMachine.SendEvent("up");
        }

        public void SelectItemBtn_Dis()
        {
            _selectItemBtn.StateMachine.SendEvent("dis");
        }

        #endregion

        #endregion
    }
}

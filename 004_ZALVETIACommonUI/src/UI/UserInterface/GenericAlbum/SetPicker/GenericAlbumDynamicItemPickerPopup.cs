/*
 * Wraps the set-and-item picker popup scene. InitializeComponents finds the named nodes under
 * popupStates, and the public methods send string events to that node's state machine and to each
 * button's state machine. OnInitialize opens the popup in the set-picker state with the set select
 * button disabled. ShowItemPickerState moves to item picking with its own select button disabled,
 * and ShowSetPickerState goes back to set picking. Button clicks are not handled here: the three
 * events pass subscribers straight to the buttons, and the holder properties expose containers
 * that other code fills with set entries, card layouts and a background.
 */
namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.SetPicker
{
    using System;

    using Monosyne;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    
    using ZALVETIA.Common.UI.UserInterface.Popups;
    
    [SceneResource("GenericAlbum/SetPicker/setPickerPopup.object")]
    public partial class GenericAlbumDynamicItemPickerPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// The accessors forward handlers to the button's own Clicked event and keep no list here.
        /// Subscribing before InitializeComponents has assigned the button field throws a
        /// NullReferenceException, and removal only works with the same delegate instance that was
        /// added.
        /// </summary>
        public event Action SelectSetButtonClicked
        {
            add => this._selectBtn.Clicked += value;
            remove => this._selectBtn.Clicked -= value;
        }

        public event Action BackButtonClicked
        {
            add => this._arrowBtn.Clicked += value;
            remove => this._arrowBtn.Clicked -= value;
        }

        public event Action SelectItemButtonClicked
        {
            add => this._selectItemBtn.Clicked += value;
            remove => this._selectItemBtn.Clicked -= value;
        }

        public ContainerNode CardLayoutHolder => this._cardLayoutTemplateHolder;

        public LinearLayoutGroupNode SetsHolder => this._setPlaceholder;

        public ContainerNode BackgroundHolder => this._bgHolder;
        
        public GenericAlbumDynamicItemPickerPopup(ContainerNode node)
            : base(node)
        { }
        
        /// <summary>
        /// Base initialization runs first, so the nodes have already been looked up. The popup then
        /// starts in setPicker with the select button disabled, and it stays disabled until
        /// EnableSelectButton is called.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            this.PopupStates_SetPicker();
            this.DisableSelectButton();
        }

        public void ShowSetPickerState()
        {
            this.PopupStates_ReturnToSet();
        }

        public void EnableSelectButton() => this.SelectBtn_Up();

        public void DisableSelectButton() => this.SelectBtn_Dis();

        /// <summary>
        /// Sends itemPicker and then disables the item select button, so every entry into item
        /// picking starts with it disabled until ChangeSelectItemButtonState(true) is called.
        /// </summary>
        public void ShowItemPickerState(string setName)
        {
            this.PopupStates_ItemPicker();
            this.SelectItemBtn_Dis();
        }

        /// <summary>
        /// true sends up and false sends dis; for example, calling with false after an item is
        /// deselected returns the button to its disabled look.
        /// </summary>
        public void ChangeSelectItemButtonState(bool isActive)
        {
            if (isActive)
            {
                this.SelectItemBtn_Up();
            }
            else
            {
                this.SelectItemBtn_Dis();
            }
        }
    }

    public partial class GenericAlbumDynamicItemPickerPopup
    {
        public void PopupStates_SetPicker() => this._popupStates.StateMachine.SendEvent("setPicker", null);
        public void PopupStates_ItemPicker() => this._popupStates.StateMachine.SendEvent("itemPicker", null);
        public void PopupStates_ReturnToSet() => this._popupStates.StateMachine.SendEvent("returnToSet", null);
        public void SelectBtn_Up     () => this._selectBtn.StateMachine.SendEvent("up", null);
        public void SelectBtn_Dis    () => this._selectBtn.StateMachine.SendEvent("dis", null);
        public void ArrowBtn_Up      () => this._arrowBtn.StateMachine.SendEvent("up", null);
        public void SelectItemBtn_Up () => this._selectItemBtn.StateMachine.SendEvent("up", null);
        public void SelectItemBtn_Dis() => this._selectItemBtn.StateMachine.SendEvent("dis", null);


    }
    
    public partial class GenericAlbumDynamicItemPickerPopup
    {
        /// <summary>
        /// These constants hold the same strings that the wrappers above pass as literals. The
        /// wrappers do not read them, so editing a constant does not change the event that is sent.
        /// </summary>
        public static class States
        {
            public const string SetPicker = "setPicker";
            public const string ItemPicker = "itemPicker";
            public const string ReturnToSet = "returnToSet";
            public const string Up = "up";
            public const string Dis = "dis";
        }
    }

    
    public partial class GenericAlbumDynamicItemPickerPopup
    {
        protected ControlNode _popupStates;
        protected ContainerNode _bgHolder;
        protected RenderStatesNode _groupBox;
        protected ButtonNode _selectBtn;
        protected RenderStatesNode _itemBox;
        protected ButtonNode _arrowBtn;
        protected ButtonNode _selectItemBtn;
        protected LinearLayoutGroupNode _setPlaceholder;
        protected ContainerNode _cardLayoutTemplateHolder;
       

        /// <summary>
        /// Lookups go top-down: popupStates is found first and most nodes are searched under it,
        /// then setPlaceholder is searched under groupBox and cardLayoutTemplateHolder under
        /// itemBox. A parent must therefore be assigned before its child's lookup, and
        /// base.InitializeComponents runs only after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {

            this._popupStates = this._sceneObject.FindById<ControlNode>("popupStates");
            this._bgHolder = this._popupStates.FindById<ContainerNode>("bgHolder");
            this._groupBox = this._popupStates.FindById<RenderStatesNode>("groupBox");
            this._selectBtn = this._popupStates.FindById<ButtonNode>("selectBtn");
            this._itemBox = this._popupStates.FindById<RenderStatesNode>("itemBox");
            this._arrowBtn = this._popupStates.FindById<ButtonNode>("arrowBtn");
            this._selectItemBtn = this._popupStates.FindById<ButtonNode>("selectItemBtn");
            this._setPlaceholder = this._groupBox.FindById<LinearLayoutGroupNode>("setPlaceholder");
            this._cardLayoutTemplateHolder = this._itemBox.FindById<ContainerNode>("cardLayoutTemplateHolder");


            base.InitializeComponents();
        }
    }
}

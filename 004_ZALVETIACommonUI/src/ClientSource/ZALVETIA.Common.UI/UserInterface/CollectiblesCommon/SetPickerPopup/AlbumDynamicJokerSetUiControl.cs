namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.SetPickerPopup
{
    using System;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    /// <summary>
    /// 	Represents album dynamic joker set control.
    /// </summary>
    [NotUniquePerMoment(3)]
    [DynamicSceneResource("{RomanRiddle}/SetPicker/set.object")]
    public class AlbumDynamicJokerSetUiControl : LayoutElementUiControl, IJokerSetUiControl
    {
        #region Constants

        /// <summary>
        /// 	Defines joker set control states.
        /// </summary>
        public static class States
        {
            #region Constants

            /// <summary>
            /// 	Up animation state.
            /// </summary>
            public const string Up = "up";

            #endregion
        }

        #endregion

        #region Components

        /// <summary>
        /// 	Control node. Used for UI animation controlling.
        /// </summary>
        protected ControlNode _animStates;

        /// <summary>
        /// 	Container node. Used for uniting icon placed inside the element template.
        /// </summary>
        protected ContainerNode _setIconHolder;

        /// <summary>
        /// 	Bitmap text node. Shows collected cards count.
        /// </summary>
        protected BitmapTextNode _itemsCounter;

        /// <summary>
        /// 	Checkbox node. Used for action taking.
        /// </summary>
        protected CheckBoxNode _checkbox;

        #endregion

        #region Events

        /// <summary>
        /// 	Occurs when selected set is confirmed.
        /// </summary>
        public event Action<IJokerSetUiControl> Clicked;

        #endregion

        #region Properties

        /// <summary>
        /// 	Gets or sets a value indicating whether control is checked.
        /// </summary>
        public bool IsChecked
        {
            get => _checkbox.Checked;
            set => _checkbox.Checked = value;
        }

        /// <summary>
        /// 	Gets image holder.
        /// </summary>
        public ContainerNode SetIconHolder => _setIconHolder;

        #endregion

        #region Construction

        /// <inheritdoc/>
        public AlbumDynamicJokerSetUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// 	Called when control is being initialized.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _checkbox.Clicked += () => Clicked?.Invoke(this);
        }

        #endregion

        #region Methods

        /// <inheritdoc/>
        public void SetTotalItemsCount(int collectedCardCount, int allCardsCount) => _itemsCounter.TextRenderer.Text = $"{collectedCardCount}/{allCardsCount}";

        /// <inheritdoc/>
        public void ToggleSelectedAnimation(bool shouldHide)
        {
        }

        /// <summary>
        /// 	Initializes child components from scene node.
        /// </summary>
        protected override void InitializeComponents()
        {
            _animStates = _sceneObject.FindById<ControlNode>("animStates");
            _setIconHolder = _animStates.FindById<ContainerNode>("setIconHolder");
            _itemsCounter = _animStates.FindById<BitmapTextNode>("itemsCounter");
            _checkbox = _animStates.FindById<CheckBoxNode>("checkbox");

            base.InitializeComponents();
        }

        #endregion

        #region State Machines Bridges

        public void Checkbox_Up()
        {
            _checkbox.StateMachine.SendEvent("up");
        }

        #endregion
    }
}

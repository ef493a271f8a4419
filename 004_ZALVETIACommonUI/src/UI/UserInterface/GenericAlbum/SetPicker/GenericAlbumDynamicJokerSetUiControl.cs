/*
 * Drives one set entry in the picker list. It finds the anim state node and its children, forwards
 * checkbox clicks as a Clicked event that carries this control, shows a collected/total counter,
 * and switches the entry between static and selected animation. IsChecked reads and writes the
 * checkbox node directly, so code holding several entries can tell which one was clicked from the
 * event argument and update IsChecked on the others.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.SetPicker
{
    [NotUniquePerMoment(3)]
    [SceneResource("GenericAlbum/SetPicker/set.object")]
    public partial class GenericAlbumDynamicJokerSetUiControl : LayoutElementUiControl
    {
        public event Action<GenericAlbumDynamicJokerSetUiControl> Clicked;

        public bool IsChecked
        {
            get => this._checkbox.Checked;
            set => this._checkbox.Checked = value;
        }

        public ContainerNode SetIconHolder => this._setIconHolder;

        public GenericAlbumDynamicJokerSetUiControl( BoundsLayoutElementNode rootNode )
            : base( rootNode ) { }
        
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The handler is attached once here and reads Clicked at click time, so subscribers
            // added later are still called. The sender argument lets one handler serve several
            // entries.
            this._checkbox.Clicked += () =>
            {
                this.Clicked?.Invoke( this );
            };
        }

        /// <summary>
        /// Writes the counts with no check, so 3 and 10 give "3/10", and a collected count above
        /// the total is shown as given.
        /// </summary>
        public void SetTotalItemsCount(int collectedCardCount, int allCardsCount)
        {
            this._itemsCounter.TextRenderer.Text = $"{collectedCardCount}/{allCardsCount}";
        }

        /// <summary>
        /// shouldHide true sends static and false sends selected, so ToggleSelectedAnimation(false)
        /// marks the entry as picked.
        /// </summary>
        public void ToggleSelectedAnimation( bool shouldHide )
        {
            if ( shouldHide )
            {
                this.AnimStates_Static();
                return;
            }

            this.AnimStates_Selected();
        }
    }

    public partial class GenericAlbumDynamicJokerSetUiControl
    {
        public void AnimStates_Static()  => this._animStates.StateMachine.SendEvent("static", null);
        public void AnimStates_Selected() => this._animStates.StateMachine.SendEvent("selected", null);
        public void Checkbox_Up  () => this._checkbox.StateMachine.SendEvent("up", null);


    }
    
    public partial class GenericAlbumDynamicJokerSetUiControl
    {

        public static class States
        {
            public const string Static = "static";
            public const string Selected = "selected";
            public const string Up = "up";
        }
    }
    
    public partial class GenericAlbumDynamicJokerSetUiControl
    {
        protected ControlNode _animStates;
        protected ContainerNode _setIconHolder;
        protected CheckBoxNode _checkbox;
        protected BitmapTextNode _itemsCounter;
        /// <summary>
        /// animStates is looked up first because the other three nodes are searched under it.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._animStates = this._sceneObject.FindById<ControlNode>("animStates");
            this._setIconHolder = this._animStates.FindById<ContainerNode>("setIconHolder");
            this._checkbox = this._animStates.FindById<CheckBoxNode>("checkbox");
            this._itemsCounter = this._animStates.FindById<BitmapTextNode>("itemsCounter");
            base.InitializeComponents();
        }
    }
}

/*
 * Drives a coin display built from the coin scene object: a text node shows the string given
 * through Name, and the animStates state machine switches between the static and init states.
 * Components are found in InitializeComponents, so Name, Reset and the animation methods need that
 * to have run first. Reset empties the text so the control can be reused.
 */
using ZALVETIA.Common.UI.UserInterface.GenericAlbum.CardItems;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ChestPopup
{
    #region Resource Settings
    [SceneResource("GenericAlbum/CardItems/coin.object")]
    #endregion

    #region class GenericAlbumChestCoinsUiControl

    public class GenericAlbumChestCoinsUiControl : UiControl, IResettable
    {
        #region Fields

        protected ControlNode _animStates;
        protected BitmapTextNode _coinsTxt;

        #endregion
        #region Public Properties
        /// <summary>
        /// Write-only; the string is shown as given, and setting it before InitializeComponents has
        /// run dereferences a null _coinsTxt.
        /// </summary>
        public string Name
        {
            set
            {
                _coinsTxt.TextRenderer.Text = value;
            }
        }
        #endregion

        #region Constructor
        public GenericAlbumChestCoinsUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        #endregion
        #region IResettable

        public void Reset()
        {
            Name = string.Empty;
        }

        #endregion

        #region Methods
        public void AnimStates_Static()
        {
            _animStates.StateMachine.SendEvent("static");
        }
        public void AnimStates_Init()
        {
            _animStates.StateMachine.SendEvent("init");
        }
        #endregion

        #region AbstractUiControl members

        protected override void InitializeComponents()
        {
            _animStates = _sceneObject.FindById<ControlNode>("animStates");
            // coinsTxt is searched under animStates rather than the whole scene object, so
            // animStates must be found first.
            _coinsTxt = _animStates.FindById<BitmapTextNode>("coinsTxt");
            base.InitializeComponents();
        }

        #endregion
        #region Supporting classes
        /// <summary>
        /// Names of the animation states; the methods above send the same strings as literals, so a
        /// rename must change both places.
        /// </summary>
        public static class States
        {
            public const string Static = "static";
            public const string Init = "init";
        }

        #endregion
    }

    #endregion
}

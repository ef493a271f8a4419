/*
 * Coin element placed in a layout. It holds a bitmap text node under an animStates node, whose
 * state machine switches between static and init.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup
{
    [DynamicSceneResource("{RomanRiddle}/PotPopup/coin.object")]
    public class AlbumPotCoinsUiControl : LayoutElementUiControl
    {
        protected ControlNode _animStates;

        protected BitmapTextNode _coinsTxt;

        public string Name
        {
            // Write-only: the text goes straight to the text renderer and cannot be read back
            // here. It needs InitializeComponents to have run, because _coinsTxt is null before
            // that.
            set
            {
                _coinsTxt.TextRenderer.Text = value;
            }
        }

        public AlbumPotCoinsUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }
        
        public void AnimStates_Static() { _animStates.StateMachine.SendEvent(States.Static); }
        public void AnimStates_Init() { _animStates.StateMachine.SendEvent(States.Init); }

        protected override void InitializeComponents()
        {
             _animStates = _sceneObject.FindById<ControlNode>("animStates");
            // Found inside animStates, so animStates must be looked up first.
            _coinsTxt = _animStates.FindById<BitmapTextNode>("coinsTxt");

            base.InitializeComponents();
        }

        public static class States
        {
            public const string Static = "static";
            public const string Init = "init";
        }
    }
}

/*
 * Popup layout bound to the end-of-respins scene resource, holding a back button, a total-win
 * bitmap text and a page sprite. InitializeComponents looks each node up by id in the loaded scene
 * object and then runs the base initializer. BackButton_Up drives the button's state machine with
 * the "up" event. Disposal calls Unsubscribe only on the managed path, before base cleanup.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Monosyne;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot326.Respin
{
    [SceneResource("game326/slot/popups/endrespins/scene.object")]
    public partial class Slot326EndReSpinPopup: PopupV3Layout<Unit>
    {
        public static class States
        {
            public const string Up = "up";
        }
        
        protected ButtonNode _back_button;
        protected BitmapTextNode _totalWin_text;
        protected SpriteNode _page;

        public Slot326EndReSpinPopup(ContainerNode node) : base(node)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                Unsubscribe();
            }
            base.Dispose(disposing);
        }

        public void BackButton_Up()
        {
            // The literal "up" has the same value as States.Up; both must stay in step with the
            // button's state machine event name.
            _back_button.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            _back_button = _sceneObject.FindById<ButtonNode>("back_button");
            _totalWin_text = _sceneObject.FindById<BitmapTextNode>("totalWin_text");
            _page = _sceneObject.FindById<SpriteNode>("page");
            // The three lookups run before the base initializer, so the fields are set before base
            // initialization begins.
            base.InitializeComponents();
        }
    }
}

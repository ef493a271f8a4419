/*
 * Scene-backed layout for the minigame win popup, loaded from the scene resource named in its
 * attribute. It finds its back button and total-win text by id and writes a win amount into the
 * text. It can also drive the back button's state machine to its "up" state.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.MinigameResult
{
    [SceneResource("game311/slot/popups/scatter/win/scene.object")]
    public class Slot311MinigameResultPopup : PopupV3Layout<Unit>
    {
        public static class States
        {
            public const string Up = "up";
        }
        
        // Buttons
        protected ButtonNode _back_button;

        // Texts
        protected BitmapTextNode _totalwin_text;
        
        /// <summary>
        /// Both nodes are looked up before the base initialization runs, so they are already
        /// assigned when it does.
        /// </summary>
        protected override void InitializeComponents()
        {
            _back_button = _sceneObject.FindById<ButtonNode>("back_button");
            _totalwin_text = _sceneObject.FindById<BitmapTextNode>("totalwin_text");
            
            base.InitializeComponents();
        }

        public Slot311MinigameResultPopup(ContainerNode node) : base(node)
        {
        }
        
        public void SetWin(long win)
        {
            _totalwin_text.TextLineRenderer.Text = win.ToCommaSeparatedString();
        }
        
        /// <summary>
        /// Sends the States.Up event to the back button's own state machine.
        /// </summary>
        public void BackButton_Up()
        {
            _back_button.StateMachine.SendEvent(States.Up);
        }
    }
}

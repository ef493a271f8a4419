/*
 * Scene-backed popup shown at the end of the in-game kite bonus, loaded from the endfeature scene
 * resource. InitializeComponents resolves the page, two sound controls, the back button and the
 * total win text, and hooks up the back button before base initialization. Its controller sets the
 * amount, plays one of the two sounds and sends the show event. Pressing back sends the hide event
 * to the page and closes the popup.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Shared;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Popups
{
    [SceneResource("game322/slot/popups/endfeature/scene.object")]
    public class Slot322InGameBonusFinalPopup : PopupV3Layout<Unit>
    {
        AbstractState _state;

        protected ControlNode _page = null;
        protected ControlNode _sound_regular = null;
        protected ControlNode _sound_golden = null;
        protected Monosyne.Scene.V3.Widgets.ButtonNode _back_button = null;
        protected BitmapTextNode _totalwin_text = null;


        public Slot322InGameBonusFinalPopup(Monosyne.Scene.V3.ContainerNode node) : base(node)
        {
        }

        public void SetWinAmount(double amount)
        {
            // Amounts of zero or less show "0": 1500 goes through the comma formatting, while 0 or
            // -5 become "0".
            _totalwin_text.TextRenderer.Text = amount > 0 ? amount.ToCommaSeparatedString() : "0";
        } 
        
        void OnBackButtonClicked()
        {
            // Hide is sent before Close, so the page receives its hide event while the popup is
            // still open.
            Page_Hide();
            Close();
        }


        /// <summary>
        /// Each helper sends one named event to the state machine of one node.
        /// </summary>
        public void Page_Default() { _page.StateMachine.SendEvent(States.Default); }
        public void Page_Show() { _page.StateMachine.SendEvent(States.Show); }
        public void Page_Hide() { _page.StateMachine.SendEvent(States.Hide); }

        /// <summary>
        /// The back button's state machine receives the "up" event.
        /// </summary>
        public void BackButton_Up() { _back_button.StateMachine.SendEvent(States.Up); }


        /// <summary>
        /// The regular and golden sounds are separate nodes, and the controller plays one of them
        /// for each popup.
        /// </summary>
        public void SoundRegular_Default() { _sound_regular.StateMachine.SendEvent(States.Default); }
        public void SoundRegular_Play() { _sound_regular.StateMachine.SendEvent(States.Play); }


        public void SoundGolden_Default() { _sound_golden.StateMachine.SendEvent(States.Default); }
        public void SoundGolden_Play() { _sound_golden.StateMachine.SendEvent(States.Play); }


        //Класс состояний. Состояния, в которые можно переключить автомат.
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
            public const string Play = "play";
        }
        protected override void InitializeComponents()
        {
            _page = _sceneObject.FindById<ControlNode>("page");
            // The sound nodes are searched for in the whole scene, while the button and the text
            // are searched for only under the page.
            _sound_regular = _sceneObject.FindById<ControlNode>("sound_regular");
            _sound_golden = _sceneObject.FindById<ControlNode>("sound_golden");
            _back_button = _page.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("back_button");
            _totalwin_text = _page.FindById<BitmapTextNode>("totalwin_text");
            // The click handler is attached before base initialization runs.
            _back_button.Clicked += OnBackButtonClicked;
            base.InitializeComponents();
        }

        
    }
}

/*
 * A popup shown when the re-spin board is full. Init sets the number of re-spins left as text and
 * sends the given state to the page node. It then switches the spins label between the singular
 * and plural states. InitializeComponents finds the text nodes and the page by id before calling
 * base initialization, and it looks up the spins control under the page.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot326.Respin
{
    [SceneResource("game326/slot/popups/respins/scene.object")]
    public class Slot326ReSpinFullBoardPopup : PopupV3Layout<Monosyne.Unit>
    {
        protected BitmapTextNode _spinsLeft_text;
        protected BitmapTextNode _allWins_text;
        protected RenderStatesNode _page;
        protected ControlNode _spins;

        public Slot326ReSpinFullBoardPopup(ContainerNode node) : base(node)
        {
        }
        /// <summary>
        /// Sends the plural state to the spins control's state machine. _spins must already be set
        /// by InitializeComponents.
        /// </summary>
        public void Spins_Spins() => _spins.StateMachine.SendEvent(States.Spins);

        public void Spins_Spin() => _spins.StateMachine.SendEvent(States.Spin);

        // the board is full: the page in the given state, the re-spins left ("spin" for one, "spins" otherwise)
        public void Init(int spinsLeft, string state)
        {
            _spinsLeft_text.TextRenderer.Text = spinsLeft.ToString();
            _page.StateMachine.SendEvent(state);
            // Only exactly 1 gets the singular state. Every other value, including 0, gets the
            // plural state.
            if (spinsLeft == 1) Spins_Spin(); else Spins_Spins();
        }

        public static class States
        {
            public const string Spins = "spins";
            public const string Spin = "spin";
        }

        protected override void InitializeComponents()
        {
            _spinsLeft_text = _sceneObject.FindById<BitmapTextNode>("SpinsLeft_text");
            _allWins_text = _sceneObject.FindById<BitmapTextNode>("AllWins_text");
            _page = _sceneObject.FindById<RenderStatesNode>("page");
            // The spins control is searched for inside the page node, not across the whole popup
            // scene.
            _spins = _page.FindById<ControlNode>("spins");
            base.InitializeComponents();
        }
    }
}

/*
 * Wraps the rooftop angry neighbor popup, whose popup control holds nested state machines.
 * popupStates switches between the Gorilo and CoinCounter states, and gorilloStates inside it
 * plays intro, static and outro. Each public state method sends one States string to one of these
 * machines. Close first plays the popup's hide state and only then closes through the base class.
 * InitializeComponents resolves the nodes, searching gorilloStates inside popupStates and the
 * sprite nodes inside dong.
 */
using System;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Popups
{
    [SceneResource("Palace/CompletePopups/neighborPopup.object")]
    public class PalaceRooftopAngryNeighborPopupUiControl : PopupV3Layout<Monosyne.Unit>
    {
        public PalaceRooftopAngryNeighborPopupUiControl(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Declared async void, so callers cannot await it. Control returns to the caller as soon
        /// as the hide event has been posted.
        /// </summary>
        public override async void Close()
        {
            try
            {
                // base.Close runs only after the awaited hide task finishes. If the await throws,
                // the catch swallows the exception and base.Close is skipped, so the popup is not
                // closed through the base class.
                await _popup.PostStateMachineEventAsync("hide");
                base.Close();
            }
            catch
            {
            }
        }

        public void Popup_Show()
        {
            _popup.StateMachine.SendEvent(States.Show);
        }

        public void Popup_Hide()
        {
            _popup.StateMachine.SendEvent(States.Hide);
        }

        public void PopupStates_Gorilo()
        {
            // This goes to _popupStates, not _gorilloStates. The Gorilo and CoinCounter events and
            // the Intro, Static and Outro events are handled by different machines.
            _popupStates.StateMachine.SendEvent(States.Gorilo);
        }

        public void PopupStates_CoinCounter()
        {
            _popupStates.StateMachine.SendEvent(States.CoinCounter);
        }

        public void GorilloStates_Intro()
        {
            _gorilloStates.StateMachine.SendEvent(States.Intro);
        }

        public void GorilloStates_Static()
        {
            _gorilloStates.StateMachine.SendEvent(States.Static);
        }

        public void GorilloStates_Outro()
        {
            _gorilloStates.StateMachine.SendEvent(States.Outro);
        }

        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _door_cta = _popup.FindById<ContainerNode>("door_cta");
            _popupStates = _popup.FindById<ControlNode>("popupStates");
            _ding = _popup.FindById<ContainerNode>("ding");
            _dong = _popup.FindById<ContainerNode>("dong");
            _gorilloStates = _popupStates.FindById<ControlNode>("gorilloStates");
            _d_2 = _dong.FindById<SpriteNode>("d_2");
            _o = _dong.FindById<SpriteNode>("o");
            _n_2 = _dong.FindById<SpriteNode>("n_2");
            _g_2 = _dong.FindById<SpriteNode>("g_2");
            _excl = _dong.FindById<SpriteNode>("excl");
            // FindAllById collects every RenderStatesNode with this id under popupStates, so the
            // field holds a read-only collection instead of a single node.
            _popupStatesjp_blink_rotate = _popupStates.FindAllById<RenderStatesNode>("jp_blink_rotate");
            base.InitializeComponents();
        }

        protected ControlNode _popup;
        protected ContainerNode _door_cta;
        protected ControlNode _popupStates;
        protected ContainerNode _ding;
        protected ContainerNode _dong;
        protected ControlNode _gorilloStates;
        protected SpriteNode _d_2;
        protected SpriteNode _o;
        protected SpriteNode _n_2;
        protected SpriteNode _g_2;
        protected SpriteNode _excl;
        protected System.Collections.Generic.IReadOnlyCollection<RenderStatesNode> _popupStatesjp_blink_rotate;
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Gorilo = "gorilo";
            public const string CoinCounter = "coinCounter";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
        }
    }
}

/*
 * Wraps the prime content scene object: a state-driven panel that holds one button. Clicking that
 * button raises ButtonClickedEvent. The PrimeStates_* wrappers switch the panel between its hide,
 * get, change and active states by sending events without waiting.
 */
using System;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.DailyPage
{
    [SceneResource("QuestCenter/DailyPage/primeContent.object")]
    public class QuestCenterDailyPrimeButtonUiControl : Slots.Common.Screen.UiControl
    {
        /// <summary>
        /// Unlike the mission card's forwarding accessors, this is a field-like event. Subscribers
        /// attach to the control, and the button keeps a single handler that relays each click to
        /// them.
        /// </summary>
        public event Action ButtonClickedEvent;

        public QuestCenterDailyPrimeButtonUiControl(AbstractNode rootNode) : base(rootNode) { }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // This needs _getPrimeBtn to have been assigned by InitializeComponents first,
            // otherwise the subscription throws. The relay lambda is never removed in this class.
            _getPrimeBtn.Clicked += () =>
            {
                // The null-conditional call makes a click with no subscribers do nothing.
                ButtonClickedEvent?.Invoke();
            };
        }
        #region NODES

        protected ControlNode _primeStates;
        protected ButtonNode _getPrimeBtn;
        public static class States
        {
            public const string Hide = "hide";
            public const string GetPrime = "getPrime";
            public const string ChangePrime = "changePrime";
            public const string ActivePrime = "activePrime";
            public const string Up = "up";
        }

        public void PrimeStates_Hide()
        {
            _primeStates.StateMachine.SendEvent("hide");
        }
        public void PrimeStates_GetPrime()
        {
            _primeStates.StateMachine.SendEvent("getPrime");
        }
        public void PrimeStates_ChangePrime()
        {
            _primeStates.StateMachine.SendEvent("changePrime");
        }
        public void PrimeStates_ActivePrime()
        {
            _primeStates.StateMachine.SendEvent("activePrime");
        }

        public void GetPrimeBtn_Up()
        {
            _getPrimeBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// The button is searched under _primeStates, so the two lookups must stay in this order.
        /// </summary>
        protected override void InitializeComponents()
        {
            _primeStates = _sceneObject.FindById<ControlNode>("primeStates");
            _getPrimeBtn = _primeStates.FindById<ButtonNode>("getPrimeBtn");

            base.InitializeComponents();
        }
        #endregion
    }
}

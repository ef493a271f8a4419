/*
 * Changes the Slot367 background when messages arrive from the event aggregator, not when the
 * respin state machine leaves respins. A ChangeBackgroundReSpins message shows the respin
 * background, and an End message shows the regular one.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.RespinEvents;
using static TelmeRia.Slot.Slot.Slot290.Slot290Events;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot367.Components
{
    public class Slot367CustomBackgroundComponent : CustomBackgroundComponent,
        IListener<ChangeBackgroundReSpins>,
        IListener<End>
    {
        private readonly IEventAggregator _eventAggregator;
        
        /// <summary>
        /// The defaults give the background object id and the names of the regular, free-spin and
        /// respin backgrounds, which are passed to the base class.
        /// </summary>
        public Slot367CustomBackgroundComponent(
            IEventAggregator eventAggregator,
            string backgroundId = "background",
            string regularBackground = "default",
            string freeSpinBackground = "fs",
            string respinBackground = "respin") : base(backgroundId, regularBackground, freeSpinBackground, respinBackground)
        {
            _eventAggregator = eventAggregator;
        }
        
        public override void Subscribe()
        {
            base.Subscribe();
            
            // Runs after base.Subscribe and detaches ChangeBackground from the entry of the
            // end-of-respins state. Leaving respins then goes back to the regular background only
            // through the End message.
            if (GameStateMachine is IRespinsStateMachine<SpinResponse> respinsStateMachine)
            {
                respinsStateMachine.EndOfRespins.ParamedEntered -= ChangeBackground;
            }
            
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            // Removes the listener before base.Unsubscribe runs, in the reverse order of
            // Subscribe.
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }
        
        public void Handle(ChangeBackgroundReSpins message)
        {
            ShowRespinBackground();
        }
        
        public void Handle(End message)
        {
            ShowRegularBackground();
        }
    }
}

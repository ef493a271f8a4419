using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Monosyne.Events;
using static TelmeRia.Shared.Slot.Events.SlotEvents;

namespace TelmeRia.Slot.SlotCommon
{
    /// <summary>
    /// Shows the machine's start popup when the game first comes to idle (and is not in a bonus or a scatter game):
    /// it sends <see cref="StartSlotPopup"/> with its animation and waits until the popup is closed.
    /// </summary>
    public class StartSlotPopupComponent : SlotComponent
    {
        #region Fields

        private readonly string _animation;

        #endregion

        #region .ctor

        public StartSlotPopupComponent() : this("start")
        {
        }

        public StartSlotPopupComponent(string animation)
        {
            _animation = animation;
        }

        #endregion

        #region API

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitToIdle.Triggered += ToIdleOnTriggered;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitToIdle.Triggered -= ToIdleOnTriggered;
            }

            base.Unsubscribe();
        }

        #endregion

        #region Methods

        protected virtual bool IsEnable(SpinResponse current) => !current.IsBonus && !current.IsScatter;

        protected async Task ShowPopup(bool isFirstStart, string animation)
        {
            var awaiter = new Awaiter();
            awaiter.AddRef();
            MachineEnvironment.EventAggregator.SendMessage(new StartSlotPopup(awaiter, animation, isFirstStart));
            awaiter.Release();
            await awaiter.Task;

            AfterShowPopup();
        }

        protected virtual void AfterShowPopup()
        {
        }

        private async void ToIdleOnTriggered(Event e)
        {
            GameStateMachine.InitToIdle.Triggered -= ToIdleOnTriggered;

            if (LastResponse == null || !IsEnable(LastResponse))
            {
                return;
            }

            await ShowPopup(true, _animation);
        }

        #endregion
    }
}

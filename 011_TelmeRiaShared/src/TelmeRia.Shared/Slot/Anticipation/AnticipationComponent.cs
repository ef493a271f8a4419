using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.Anticipation
{
    /// <summary>
    /// When the spin's response comes (the state machine enters MakeRequest), has the anticipation controller find the
    /// anticipation of its view reels, so that the reels' anticipators are ready when the reels stop.
    /// </summary>
    public class AnticipationComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IAnticipationController _anticipationController;

        public AnticipationComponent(IGameStateMachine<SpinResponse> stm, IAnticipationController anticipationController)
        {
            _stm = stm;
            _anticipationController = anticipationController;
        }

        public override void Subscribe()
        {
            _stm.GetMakeRequest().ParamedEntered += OnMakeRequestEntered;
        }

        public override void Unsubscribe()
        {
            _stm.GetMakeRequest().ParamedEntered -= OnMakeRequestEntered;
        }

        private void OnMakeRequestEntered(SpinResponse current, SpinResponse previous)
        {
            _anticipationController.ProcessAnticipation(current.ViewReels);
        }
    }
}

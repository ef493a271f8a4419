/*
 * Forwards each spin's reel layout to every anticipation controller. Once subscribed, entering the
 * make-request state with a response calls ProcessAnticipation on each controller with that
 * response's ViewReels, in list order. Subscribe and Unsubscribe must be paired, since each one
 * adds or removes a single handler on the state's ParamedEntered event.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot340.Anticipation
{
    public class Slot340AnticipationComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IList<IAnticipationController> _anticipatorControllers;

        public Slot340AnticipationComponent(IGameStateMachine<SpinResponse> stm,
            IList<IAnticipationController> anticipatorControllers)
        {
            _stm = stm;
            _anticipatorControllers = anticipatorControllers;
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
            // Controllers run one after another, so a controller that throws keeps the later ones
            // from receiving this spin's reels.
            _anticipatorControllers.ForEach(controller =>
            {
                controller.ProcessAnticipation(current.ViewReels);
            });
        }
    }
}

/*
 * Tells the book feature whether it may open: the state machine must be idle with no autospins
 * running. It also reports whether the book should open on entering idle, judged by the current
 * response's free spin mode.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Book;
using TelmeRia.Slot.Common.Infra;

namespace TelmeRia.Slot.Slot.Slot292.Book
{
    public class Slot292BookFeatureEnablingDataProvider : IBookFeatureEnablingDataProvider
    {
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        /// <summary>
        /// The state is compared by its id, "Idle". Autospins keep the book closed even while idle.
        /// </summary>
        public bool IsFeatureEnabled => _stateMachine.GetActiveState().Id == "Idle" && !_slotStateProvider.IsAutospins;

        /// <summary>
        /// A mode id of 0 or more opens the book. A negative id, such as -1, does not.
        /// </summary>
        public bool IsBookShouldBeOpenedOnSlotIdleEntered => _responseProvider.Current.freeSpinModeId >= 0;

        public Slot292BookFeatureEnablingDataProvider(
            ISlotStateProvider slotStateProvider,
            IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _slotStateProvider = slotStateProvider;
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
        }
    }
}

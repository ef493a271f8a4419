/*
 * Forwards each re-spin lifecycle call to the slot controller that supports the current re-spin
 * mode. The mode is worked out again on every call from the current spin response through the mode
 * holder, so two calls may reach different controllers if the response changes between them.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot280.ReSpins.Controller;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot280.ReSpins
{
    internal class Slot280ReSpinsControllerProvider : ISlot280ReSpinsController
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot280ReSpinsModeHolder _reSpinsModeHolder;
        private readonly IReadOnlyList<ISlot280ReSpinsSlotController> _controllers;

        /// <summary>
        /// Evaluated on every access, not cached.
        /// </summary>
        private ISlot280ReSpinsSlotController Controller => GetController();

        public Slot280ReSpinsControllerProvider(
            IResponseProvider<SpinResponse> responseProvider,
            Slot280ReSpinsModeHolder reSpinsModeHolder,
            IList<ISlot280ReSpinsSlotController> controllers)
        {
            _responseProvider = responseProvider;
            _reSpinsModeHolder = reSpinsModeHolder;
            // ToList copies the injected list, so later changes to the caller's list do not affect
            // routing.
            _controllers = controllers.ToList();
        }

        public Task BeginAsync(CancellationToken token)
        {
            return Controller.BeginAsync(token);
        }

        public Task RecoveryAsync(CancellationToken token)
        {
            return Controller.RecoveryAsync(token);
        }

        public Task EndAsync(CancellationToken token)
        {
            return Controller.EndAsync(token);
        }

        public Task PreProcessAsync(CancellationToken token)
        {
            return Controller.PreProcessAsync(token);
        }

        public Task ProcessAsync(CancellationToken token)
        {
            return Controller.ProcessAsync(token);
        }

        public Task RetriggerAsync(CancellationToken token)
        {
            return Controller.RetriggerAsync(token);
        }

        /// <summary>
        /// Routing depends on the response at call time, so a response must be current before any
        /// lifecycle call is made.
        /// </summary>
        private ISlot280ReSpinsSlotController GetController()
        {
            var response = _responseProvider.Current;
            var mode = _reSpinsModeHolder.GetModeFromServerResponse(response);

            // First throws InvalidOperationException when no controller supports the mode; when
            // several do, the earliest in the list wins, so list order matters.
            return _controllers.First(x => x.IsModeSupported(mode));
        }
    }
}

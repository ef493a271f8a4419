/*
 * Wraps the multi engine request: it awaits the base request and, if a response came, awaits the
 * token helper's save of the jackpot prize before returning the response. Because of this order,
 * the caller gets the response only after the save has finished. A null response skips the save
 * and is returned as it is.
 */
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot170.Jackpot;
using ReelsEngine;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot170
{
    /// <summary>
    /// Slot 170's spin requestor: the multi engine one, which, when the response comes, also keeps the prize of the
    /// social jackpot token that the spin won (<see cref="Slot170JackpotTokenListenerHelper"/>) for the re-spins' end.
    /// </summary>
    internal class Slot170MultiEngineDecoratorSpinRequestor : MultiEngineDecoratorSpinRequestor
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot170JackpotTokenListenerHelper _jackpotTokenListenerHelper;

        public Slot170MultiEngineDecoratorSpinRequestor(ISpinRequestor<SpinResponse> spinRequestor,
            IMultiEngineResponseHolder responseHolder,
            IMultiEngineReelMapping reelMapping,
            IMultiReelEngine reelEngines,
            IMultiEngineSlotParams slotParams,
            IResponseProvider<SpinResponse> responseProvider,
            IEventAggregator eventAggregator,
            Slot170JackpotTokenListenerHelper jackpotTokenListenerHelper,
            IReelsConfig reelsConfig,
            int animEngineIndex)
            : base(spinRequestor, responseHolder, reelMapping, reelEngines, slotParams, responseProvider, animEngineIndex)
        {
            _eventAggregator = eventAggregator;
            _jackpotTokenListenerHelper = jackpotTokenListenerHelper;
        }

        public override async Task<SpinResponse> DoRequest()
        {
            var response = await base.DoRequest();
            // Nothing can be saved without a response, so a failed or empty request skips the
            // helper.
            if (response != null)
            {
                // The save is awaited, so an exception it throws leaves DoRequest instead of the
                // response.
                await _jackpotTokenListenerHelper.TrySaveJackpotPrizeAsync(response, _eventAggregator);
            }

            return response;
        }
    }
}

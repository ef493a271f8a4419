/*
 * Runs before each regular re-spin: it starts the spin action on the frame pulse, waits for it,
 * and then updates the re-spins counter text. The counter value comes from the spin response, or
 * from the start-game response when no spin response exists yet. ReSpinsType identifies which
 * re-spins mode this pre-processor serves.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;
using TelmeRia.Slot.Slot.Slot409.Model;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.RegularReSpins.Processors
{
    public class Slot409RegularReSpinsPreProcessor : IReSpinsPreProcessor
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlotActionProvider _startSpinActionProvider;

        private readonly Slot409ReSpinsCounter _spinsCounter;

        private readonly IResponseProvider<Slot409MaasSpinModel> _spinModel;
        private readonly IResponseProvider<Slot409MaasStartGameModel> _startModel;

        /// <summary>
        /// Falls back to the start-game response only when the spin provider has no current model;
        /// that fallback requires a current start-game model.
        /// </summary>
        private int ReSpinsCount =>
            _spinModel.Current?.ReSpinCount ??
            _startModel.Current.ReSpinCount;
        
        public string ReSpinsType { get; }

        public Slot409RegularReSpinsPreProcessor(
            string reSpinsType,
            IFramePulse framePulse,
            ISlotActionProvider startSpinActionProvider,
            Slot409ReSpinsCounter spinsCounter,
            IResponseProvider<Slot409MaasSpinModel> spinModel,
            IResponseProvider<Slot409MaasStartGameModel> startModel)
        {
            _framePulse = framePulse;
            _startSpinActionProvider = startSpinActionProvider;
            _spinsCounter = spinsCounter;
            _spinModel = spinModel;
            _startModel = startModel;

            ReSpinsType = reSpinsType;
        }
        
        public async Task ProcessAsync(CancellationToken token)
        {
            // The counter is only updated after this awaited action completes, and the wait ends
            // early if the token is cancelled.
            await _framePulse
                .StartActionSafeAsync(_startSpinActionProvider.GetAction(), token)
                .WithCancellation(token);
            
            // Shows one fewer than the reported count, so a ReSpinCount of 3 displays 2.
            _spinsCounter.SetText(ReSpinsCount - 1);
        }
    }
}

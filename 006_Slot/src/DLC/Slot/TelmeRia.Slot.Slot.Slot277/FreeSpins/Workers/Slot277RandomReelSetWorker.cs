/*
 * Fills the free-spins engine's reels with a random icon set. It reads that engine's line and reel
 * counts from the multi-engine parameters, and the range randomizer builds a reel set from the
 * configured default icons range. The icon switcher then applies the result to the same engine.
 * The work is synchronous and the token is unused.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot277.Icons;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins.Workers
{
    public class Slot277RandomReelSetWorker : IWorker
    {
        private readonly Slot277FreeSpinsConfig _freeSpinsConfig;
        private readonly Slot277ReelSetRangeRandomizer _reelSetRangeRandomizer;
        private readonly Slot273IconsSwitcher _iconsSwitcher;
        private readonly IMultiEngineSlotParams _multiEngineSlotParams;

        public Slot277RandomReelSetWorker(
            Slot277FreeSpinsConfig freeSpinsConfig,
            Slot277ReelSetRangeRandomizer reelSetRangeRandomizer,
            Slot273IconsSwitcher iconsSwitcher,
            IMultiEngineSlotParams multiEngineSlotParams)
        {
            _freeSpinsConfig = freeSpinsConfig;
            _reelSetRangeRandomizer = reelSetRangeRandomizer;
            _iconsSwitcher = iconsSwitcher;
            _multiEngineSlotParams = multiEngineSlotParams;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // EngineIndex chooses both the parameters read here and the engine whose icons are
            // replaced, so the grid size matches the target engine.
            var parameters = _multiEngineSlotParams.Params[_freeSpinsConfig.EngineIndex];
            List<List<int>> reelSet = _reelSetRangeRandomizer.RandomReelSet(parameters.LineCount, parameters.ReelCount, _freeSpinsConfig.FreeSpinsDefaultIconsRange);
            _iconsSwitcher.SetCurrentIconsForEngine(_freeSpinsConfig.EngineIndex, reelSet);
            return Task.CompletedTask;
        }
    }
}

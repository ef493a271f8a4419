/*
 * Swaps each free-spin split icon on the visible reels for the first free-spin symbol and records
 * where it sat. When fast spin is enabled, the method returns at once and leaves the model
 * untouched.
 */
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Model;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot401.Providers.Shared
{
    public class Slot401SplitIconFeatureProvider
    {
        private readonly Slot401MainConfig _mainConfig;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;

        public Slot401SplitIconFeatureProvider(
            Slot401MainConfig mainConfig,
            ISlotFastSpinConditionProvider fastSpinConditionProvider)
        {
            _mainConfig = mainConfig;
            _fastSpinConditionProvider = fastSpinConditionProvider;
        }

        public void CheckForFreeSpinSplitIconFeature(Slot401MaasSpinModel model)
        {
            if (_fastSpinConditionProvider.IsFastSpinEnabled()) return;

            // Keyed by reel index, so at most one split position is recorded per reel. The break
            // below stops scanning a reel after its first match.
            var splitPositions = new Dictionary<int, int>();

            for (var i = 0; i < model.ViewReels.Count; i++)
            {
                for (var j = 0; j < model.ViewReels[i].Count; j++)
                {
                    if (model.ViewReels[i][j] == _mainConfig.Icons.FreeSpinSplitIconId)
                    {
                        model.ViewReels[i][j] = _mainConfig.Icons.FreeSpinSymbols[0];
                        splitPositions[i] = j;
                        // Assigned only once a split icon is found, so with none on the reels the
                        // model keeps its previous value.
                        model.FreeSpinSymbolFeatureActive = splitPositions;
                        break;
                    }
                }
            }
        }
    }
}

/*
 * Prepares each engine's icon enumerator for this slot's multi-engine reels. For each engine it
 * picks the free-spin or regular spin strips from the IsFreeSpinMode condition. It records whether
 * the engine is active for the start-game spin response. It seeds the enumerator with that
 * engine's slice of the initial reels, or with placeholder reels sized to the engine's bounds when
 * the engine is inactive.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot377.Icons
{
    public class Slot377MultiEngineIconEnumeratorComponent: MultiEngineIconEnumeratorComponent
    {
        private readonly ICondition _isFreeSpinsInprogress;
        
        public Slot377MultiEngineIconEnumeratorComponent(IConditionProvider conditionProvider)
        {
            // Same condition name that Slot377SymbolEnumerator reads.
            _isFreeSpinsInprogress = conditionProvider.GetCondition<ICondition>("IsFreeSpinMode");
        }

        protected override void PrepareEnumerator()
        {
            // Converted once outside the loop; ExtractSubViewReels then cuts each engine's region
            // from this shared grid.
            List<List<int>> initialReels = ReelsProbe.ToLineReel(GetInitialReels);
            SpinResponse spinResponse = MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse;

            for (int i = 0; i < _multiEnvironment.EnginesCount; i++)
            {
                MultiEngineReelMapping reelMapping = _reelMappings[i];
            
                _iconEnumerators[i].SetSpinedReels(_isFreeSpinsInprogress.IsSatisfied()
                    ? _multiFreeSpinReels[i]
                    : _multiRegularSpinReels[i]);
                // The holder entry is written before the next statement reads it, so this line
                // must stay above SetInitialReels.
                _responseHolder.IsActiveEngines[i] = reelMapping.IsActive(initialReels, spinResponse);
                _iconEnumerators[i].SetInitialReels(_responseHolder.IsActiveEngines[i]
                    ? ReelsProbe.ToLineReel(reelMapping.ExtractSubViewReels(initialReels))
                    : CreateFakeInitialReels(i, reelMapping.Bounds.Width, reelMapping.Bounds.Height));
            }    
        }
    }
}

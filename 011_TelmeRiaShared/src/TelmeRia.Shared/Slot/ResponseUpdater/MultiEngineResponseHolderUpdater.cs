/*
 * Splits one spin response across several reel engines. For each engine index, it asks that
 * engine's reel mapping whether the engine is active and stores the flag both in the holder and on
 * the engine. It then stores either the engine's slice of the view reels and win lines, or a
 * placeholder grid with an empty line list. Index i is shared by ReelEngines, Params, ReelMappings
 * and the holder's collections, so each needs at least ReelEngines.Count entries.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot;
using TelmeRia.Slot.MultiEngine;
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.ResponseUpdater {
    public class MultiEngineResponseHolderUpdater: IResponseUpdater<SpinResponse> {
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IMultiEngineReelMapping _reelMapping;
        private readonly IMultiReelEngine _reelEngines;
        private readonly IMultiEngineSlotParams _slotParams;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        /// <summary>
        /// An engine that is never marked active but still receives real extracted data. The
        /// default of -1 matches no loop index, so every engine is treated normally.
        /// </summary>
        private readonly int _animEngineIndex;

        public MultiEngineResponseHolderUpdater(IMultiEngineResponseHolder responseHolder,
            IMultiEngineReelMapping reelMapping,
            IMultiReelEngine reelEngines,
            IMultiEngineSlotParams slotParams,
            IResponseProvider<SpinResponse> responseProvider,
            int animEngineIndex = -1) {
            _responseHolder = responseHolder;
            _reelMapping = reelMapping;
            _reelEngines = reelEngines;
            _slotParams = slotParams;
            _responseProvider = responseProvider;
            _animEngineIndex = animEngineIndex;
        }
        
        public void UpdateOnResponseReceived(SpinResponse response) {
            // The holder is cleared before the loop refills the entries for each engine.
            _responseHolder.Clear();

            for (var i = 0; i < _reelEngines.ReelEngines.Count; i++) {
                var reelEngine = _reelEngines.ReelEngines[i];
                var graphicsSlotParams = _slotParams.Params[i];
                // The incoming response is passed in as current, and _responseProvider.Current is
                // passed in as previous.
                var isActive = IsEngineActive(i, response.ViewReels, response, _responseProvider.Current);
                _responseHolder.IsActiveEngines[i] = isActive;
                reelEngine.Active = isActive;
                // Example: with three engines and animEngineIndex 1, engine 1 is set inactive but
                // still gets extracted data, while an inactive engine 2 gets the placeholder.
                if (isActive || i == _animEngineIndex) {
                    _responseHolder.SubViewReels[i] = ExtractSubViewReels(i, response.ViewReels);
                    _responseHolder.SubWinLines[i] = ExtractSubWinLines(i, response.WinLines);
                }
                else {
                    // Placeholder grid sized from this engine's ReelCount and LineCount and
                    // generated with -1.
                    _responseHolder.SubViewReels[i] = ViewReelsExtensions.Generate(graphicsSlotParams.ReelCount, graphicsSlotParams.LineCount, -1);
                    _responseHolder.SubWinLines[i] = new List<Line>(0);
                }
            }
        }

        private bool IsEngineActive(int index,
            List<List<int>> viewReels,
            SpinResponse current,
            SpinResponse previous) {
            return _reelMapping.ReelMappings[index].IsActive(viewReels, current, previous) && index!=_animEngineIndex;
        }
    
        private List<List<int>> ExtractSubViewReels(int index,
            List<List<int>> viewReels) {
            return _reelMapping.ReelMappings[index].ExtractSubViewReels(viewReels);
        }

        private List<Line> ExtractSubWinLines(int index,
            List<Line> winLines) {
            return _reelMapping.ReelMappings[index].ExtractSubWinLines(winLines);
        }
    }
}

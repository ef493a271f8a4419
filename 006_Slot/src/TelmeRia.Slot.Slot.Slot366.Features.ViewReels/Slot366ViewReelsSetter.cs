/*
 * Copies the server-supplied view reels onto the active reel engine, forcing each cell's icon id
 * so the displayed grid matches the last known result.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;

namespace TelmeRia.Slot.Slot.Slot366.Features.ViewReels
{
    public class Slot366ViewReelsSetter : ISlot366ViewReelsSetter
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IMultiReelEngine _multiReelEngine;

        public Slot366ViewReelsSetter(IStartGameResponseProvider startGameResponseProvider,
            IResponseProvider<SpinResponse> spinResponseProvider,
            IMultiReelEngine multiReelEngine
        )
        {
            _startGameResponseProvider = startGameResponseProvider;
            _spinResponseProvider = spinResponseProvider;
            _multiReelEngine = multiReelEngine;
        }

        public void SetViewReels(int engineIndex)
        {
            // Writes to whichever engine is active at call time.
            var engine = _multiReelEngine.ReelEngines.First(x => x.Active);
            // A current spin response takes precedence; when there is none, the start-game
            // response's reels are used.
            var viewReels = _spinResponseProvider.Current?.ViewReels ?? _startGameResponseProvider.Current.ViewReels;
            
            // viewReels is indexed [reel][line], and each visited cell's id is written directly
            // onto the engine.
            viewReels.For((reels, reel, line) =>
            {
                engine.ForceSetIconId(reel, line, reels[reel][line]);
            });
        }
    }
}

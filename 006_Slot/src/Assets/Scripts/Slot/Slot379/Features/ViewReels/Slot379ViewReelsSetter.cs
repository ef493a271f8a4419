/*
 * Writes reel icons into per-cell engines. Both methods take ViewReels from the current spin
 * response, falling back to the start-game response when there is no spin yet. Each method passes
 * a callback to For, which receives the grid and a reel and line index and maps that cell to its
 * engine through the helper. SetInitialReels writes the cell's icon id with arguments 0, 0;
 * CleanTable writes -1 with arguments 0, 0 and 0, 1.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot355;

namespace TelmeRia.Slot.Slot.Slot379.Features.ViewReels
{
    public class Slot379ViewReelsSetter : ISlot379ViewReelsSetter
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot355ReelEngineHelper _reelEngineHelper;

        public Slot379ViewReelsSetter(IStartGameResponseProvider startGameResponseProvider,
                                      IResponseProvider<SpinResponse> spinResponseProvider,
                                      IMultiReelEngine multiReelEngine,
                                      Slot355ReelEngineHelper reelEngineHelper)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _spinResponseProvider = spinResponseProvider;
            _multiReelEngine = multiReelEngine;
            _reelEngineHelper = reelEngineHelper;
        }

        public void SetInitialReels(int engineIndex)
        {
            (_spinResponseProvider.Current?.ViewReels ?? _startGameResponseProvider.Current.ViewReels).For((reels, reel, line)
                =>
            {
                // Each cell has its own engine, looked up by reel and line; the icon id from the
                // grid goes in with first two arguments 0, 0.
                var engine = _reelEngineHelper.GetEngine(reel, line);
                engine.SetIconId(0, 0, reels[reel][line]);
            });
        }

        public void CleanTable()
        {
            (_spinResponseProvider.Current?.ViewReels ?? _startGameResponseProvider.Current.ViewReels).For((reels, reel, line)
                =>
            {
                var engine = _reelEngineHelper.GetEngine(reel, line);
                // Both positions set through 0, 0 and 0, 1 receive -1, unlike SetInitialReels,
                // which writes only the first.
                engine.SetIconId(0, 0, -1);
                engine.SetIconId(0, 1, -1);
            });
        }
    }
}

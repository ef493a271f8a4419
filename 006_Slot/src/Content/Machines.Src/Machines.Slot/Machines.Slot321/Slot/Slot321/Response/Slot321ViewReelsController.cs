/*
 * Rewrites the drawable index of stopped reel entities, either from a random configured no-win
 * grid or back from the current response's view reels. Only the shown entities change; the
 * response data itself is not modified. The response's ViewReels grid sets which reel and line
 * positions are visited.
 */
using Monosyne.Ext.Utils;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot321.Config;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot321.Response
{
    public class Slot321ViewReelsController
    {
        private readonly Slot321NoWinViewReelsConfig _noWinViewReelsConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IRhombusReelEngine _reelEngine;

        public Slot321ViewReelsController(Slot321NoWinViewReelsConfig noWinViewReelsConfig, IResponseProvider<SpinResponse> responseProvider, IRhombusReelEngine reelEngine)
        {
            _noWinViewReelsConfig = noWinViewReelsConfig;
            _responseProvider = responseProvider;
            _reelEngine = reelEngine;
        }

        /// <summary>
        /// The chosen option is indexed with the response's reel and line, so every configured
        /// choice must be at least as large as the view reels grid.
        /// </summary>
        public void ReplaceWithNoWin()
        {
            var randomOption = _noWinViewReelsConfig.Choices.RandomElement();
            
            var drawableIndex =
                _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            _responseProvider.Current.ViewReels.For((reels, reel, line) =>
            {
                // Positions without a stopped entity are skipped by the null-conditional call.
                _reelEngine.GetStopedEntity(reel, line)?.Set(drawableIndex, randomOption[reel][line]);
            });
        }
        
        /// <summary>
        /// Restores each stopped entity's drawable index from the icon in the response at the same
        /// position, undoing ReplaceWithNoWin.
        /// </summary>
        public void ReplaceWithDrawableIndex()
        {
            var drawableIndex =
                _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            _responseProvider.Current.ViewReels.For((reels, reel, line) =>
            {
                _reelEngine.GetStopedEntity(reel, line)?.Set(drawableIndex, reels[reel][line]);
            });
        }
    }
}

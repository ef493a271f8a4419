/*
 * Coordinates a respin state update: it reads the state and column moves from the state provider,
 * then drives the sticky icon animation and the bonus wheel. It also resets reels for respins by
 * writing the empty sticky icon into the response and into engines 1 to 3. The bonus reel on
 * engine 4 is redrawn from the configured fake-reel strip for the current state.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot320.Configs;
using TelmeRia.Slot.Slot.Slot320.StickyFeature;
using Monosyne.Ext;
using ReelsEngine.EntityTools;

namespace TelmeRia.Slot.Slot.Slot320.BonusReel
{
    public class Slot320ReSpinsReelStateController
    {
        private readonly Slot320MoveStickyIconsController _moveIconsController;
        private readonly Slot320BonusReelStateController _bonusReelStateController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot320BonusStateProvider _stateProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlot320RespinsConfig _respinsConfig;
        private readonly ISlot320StickyIconConfig _stickyIconConfig;

        public Slot320ReSpinsReelStateController(IResponseProvider<SpinResponse> responseProvider, 
            Slot320BonusReelStateController bonusReelStateController,
            Slot320MoveStickyIconsController moveIconsController,
            Slot320BonusStateProvider stateProvider, IMultiReelEngine multiReelEngine,
            ISlot320RespinsConfig respinsConfig, ISlot320StickyIconConfig stickyIconConfig)
        {
            _responseProvider = responseProvider;
            _stateProvider = stateProvider;
            _multiReelEngine = multiReelEngine;
            _respinsConfig = respinsConfig;
            _stickyIconConfig = stickyIconConfig;
            _moveIconsController = moveIconsController;
            _bonusReelStateController = bonusReelStateController;
        }

        public void UpdateState()
        {
            // GetCurrentStateDto can store a new state in the holder, so calling it is not
            // read-only.
            var state = _stateProvider.GetCurrentStateDto();
            _bonusReelStateController.UpdateState(state.State);
        }
        
        public async Task UpdateStateAsync(CancellationToken token)
        {
            var state = _stateProvider.GetCurrentStateDto();
            // Flying icons finish first; the wheel update and the icon moves then run together.
            // Only the wheel update observes token, and both icon steps get
            // CancellationToken.None.
            await _moveIconsController.FlyIconsAsync(state, CancellationToken.None);
            await Task.WhenAll(
                _bonusReelStateController.UpdateStateAsync(state.State, token),
                _moveIconsController.MoveIconsAsync(state, CancellationToken.None)
            );
        }
        
        public void CleanReels()
        {
            // Overwrites every row of the first four columns of the current response in place, so
            // later readers of that response, such as completed-column counting, see them as
            // empty.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < _responseProvider.Current.ViewReels[i].Count; j++)
                {
                    _responseProvider.Current.ViewReels[i][j] = _stickyIconConfig.EmptyIcon;
                }    
            }
            
            // Engines 1 to 3 get the empty icon forced into rows 0 and 1 of each reel; engine 0 is
            // not touched here.
            for (int iEngine = 1; iEngine < 4; iEngine++)
            {
                var engine = _multiReelEngine.ReelEngines[iEngine];
                
                for (int reel = 0; reel < engine.ReelConfig.ReelCount; reel++)
                {
                    engine.ForceSetIconId(reel, 0, _stickyIconConfig.EmptyIcon);
                    engine.ForceSetIconId(reel, 1, _stickyIconConfig.EmptyIcon);
                }
            }
        }

        public void RecoverReels()
        {
            // Same engines and rows as CleanReels, but through SetIconId rather than
            // ForceSetIconId.
            for (int iEngine = 1; iEngine < 4; iEngine++)
            {
                var engine = _multiReelEngine.ReelEngines[iEngine];
                
                for (int reel = 0; reel < engine.ReelConfig.ReelCount; reel++)
                {
                    engine.SetIconId(reel, 0, _stickyIconConfig.EmptyIcon);
                    engine.SetIconId(reel, 1, _stickyIconConfig.EmptyIcon);
                }
            }
        }
        
        public void CleanBonusReel()
        {
            // Reads the state through the provider, which can also store a newer state before the
            // bonus reel is drawn.
            var state = _stateProvider.GetCurrentStateDto();

            var engine = _multiReelEngine.ReelEngines[4];
            var reels = _respinsConfig.ReSpinsFakeReels;
            var entityCache = engine.EntityCache[0];

            // Builds a view from the strip for the current state, sized to the reel count and to
            // the entity cache length of reel 0. Each icon id is then written into the drawable
            // component of the cached entity at position l.
            reels[state.State.BonusReelState].CreateViewReels(engine.ReelConfig.ReelCount, entityCache.Length)
                .Foreach((r, l, id) =>
                {
                    entityCache[l].Set(engine.EntityComponents.DrawableIndex, id);
                });
        }
    }
}

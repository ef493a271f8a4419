/*
 * Hides sticky wild controls where free-spin icons land, one reel at a time. Entering the
 * init-game state hooks a handler to each reel engine's stop event. Each time the request state
 * exits, the positions of the configured free-spin icons, with and without landing, are collected
 * from the response. When a reel stops during free spins, the controller hides the stickies at the
 * found positions on that reel. Dispose unhooks the stop handlers and both state events.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Slot.Slot355.Configs;
namespace TelmeRia.Slot.Slot.Slot355.Features.StickyIcons
{
    public class Slot355StickyIconsVisibilityProcessor : System.IDisposable
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly ISlot355ParamsConfig _paramsConfig;
        private readonly Slot355IconsConfig _iconsConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot355ReelEngineHelper _reelEngineHelper;
        private readonly Slot355StickyIconsController _stickyIconsController;
        private readonly ICondition _freeSpinsCondition;

        /// <summary>
        /// Positions found in the latest response; the list is cleared and refilled after each
        /// request.
        /// </summary>
        private readonly List<IconIndex> _wildIcons = new List<IconIndex>();

        /// <summary>
        /// Handlers are cached by index so that unregistering removes the same delegate that was
        /// added. A new lambda would not match, and the old one would stay subscribed.
        /// </summary>
        private readonly Dictionary<int, System.Action> _reelStoppedHandlers = new Dictionary<int, System.Action>();

        public Slot355StickyIconsVisibilityProcessor(IGameStateMachine<SpinResponse> stateMachine,
            ISlot355ParamsConfig paramsConfig,
            IConditionProvider conditionProvider, IResponseProvider<SpinResponse> responseProvider,
            Slot355ReelEngineHelper reelEngineHelper, Slot355StickyIconsController stickyIconsController,
            Slot355IconsConfig iconsConfig)
        {
            _stateMachine = stateMachine;
            _paramsConfig = paramsConfig;
            _responseProvider = responseProvider;
            _reelEngineHelper = reelEngineHelper;
            _stickyIconsController = stickyIconsController;
            _iconsConfig = iconsConfig;
            _freeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");

            stateMachine.GetInitGame().Entered += OnGameInitEntered;
            stateMachine.GetMakeRequest().Exited += OnServerResponseReceived;
        }

        private void OnGameInitEntered()
        {
            HandleEngineStopRegistration(true);
        }

        private void OnServerResponseReceived()
        {
            var iconIdsToFind = _iconsConfig.FreeSpinIcons.Union(_iconsConfig.FreeSpinIconsWithoutLanding).ToList();
            _wildIcons.Clear();
            _wildIcons.AddRange(_responseProvider.Current.FindIcons(iconIdsToFind));
        }

        private void OnReelStopped(int reelIndex)
        {
            // Outside free spins nothing is hidden, whatever the response held.
            if (!_freeSpinsCondition.IsSatisfied()) return;

            if (_wildIcons.Count > 0)
            {
                var iconsOnReel = _wildIcons.Where(i => i.Reel == reelIndex).ToList();
                _stickyIconsController.HideStickyIcons(iconsOnReel);
            }
        }

        private void HandleEngineStopRegistration(bool register)
        {
            for (var i = 0; i < _paramsConfig.ReelCount; i++)
            {
                // The loop variable is copied so each handler keeps its own index instead of
                // sharing i. Engine i is treated as reel i, and its index is passed on as the
                // stopped reel.
                var engineIndex = i;
                if (!_reelStoppedHandlers.TryGetValue(engineIndex, out var onEngineStopped))
                {
                    onEngineStopped = () => OnReelStopped(engineIndex);
                    _reelStoppedHandlers[engineIndex] = onEngineStopped;
                }

                if (register)
                {
                    _reelEngineHelper.GetEngine(engineIndex).SlotsStoped += onEngineStopped;
                }
                else
                {
                    _reelEngineHelper.GetEngine(engineIndex).SlotsStoped -= onEngineStopped;
                }
            }
        }

        public void Dispose()
        {
            // Unregistering is skipped when the helper has no engines, since each engine is looked
            // up by index.
            if (_reelEngineHelper != null && _reelEngineHelper.HasEngines)
            {
                HandleEngineStopRegistration(false);
            }

            if (_stateMachine != null)
            {
                _stateMachine.GetInitGame().Entered -= OnGameInitEntered;
                _stateMachine.GetMakeRequest().Exited -= OnServerResponseReceived;
            }
        }
    }
}

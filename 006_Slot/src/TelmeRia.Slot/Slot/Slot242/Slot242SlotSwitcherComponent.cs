/*
 * Keeps one of two groups of reels active: the regular engine under the scene node slot_0, and
 * every other engine under slot_1. Initialize builds one controller for each group and starts in
 * the regular mode. When the state machine enters the respin begin or respin recovery state, the
 * respin group is switched on; when it exits the end-of-respins state, the regular group comes
 * back. Switch and SwitchAsync both turn off the groups of other modes before turning on the group
 * of the requested mode, and record CurrentMode last.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon.Slot242;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot242
{
    /// <summary>
    /// Switches slot 242 between its regular reels (slot_0, the regular engine) and its respin lines (slot_1, the other
    /// engines): to the respins as they begin or are restored, back once they end (as 253's switcher shows its slots).
    /// </summary>
    internal class Slot242SlotSwitcherComponent : SlotComponent, ISlotSwitcher
    {
        /// <summary>
        /// Taken from the switcher interface's regular spin value, so callers that pass that
        /// constant reach the regular group; RespinMode only has to differ from it.
        /// </summary>
        private const int RegularMode = ISlotSwitcher.RegularSpin;
        private const int RespinMode = 1;

        private readonly Slot242Config _config;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IMultiReelEngine _engineProvider;
        private readonly IGameStateMachine<SpinResponse> _stm;
        /// <summary>
        /// One controller per mode, filled in Initialize. Switch matches on each controller's Mode,
        /// so before Initialize a switch only sets CurrentMode.
        /// </summary>
        private readonly List<SlotActivationController> _controllers = new List<SlotActivationController>();

        public int CurrentMode { get; private set; }

        public Slot242SlotSwitcherComponent(Slot242Config config, ISlotSceneProvider sceneProvider, IMultiReelEngine engineProvider,
            IGameStateMachine<SpinResponse> stm)
        {
            _config = config;
            _sceneProvider = sceneProvider;
            _engineProvider = engineProvider;
            _stm = stm;
        }

        public override void Initialize()
        {
            base.Initialize();
            var engines = _engineProvider.ReelEngines;
            var regularIndex = _config.Regular.RegularEngineIndex;
            _controllers.Add(new SlotActivationController(RegularMode, _sceneProvider.SlotScene.FindById<ControlNode>("slot_0").GetArray(),
                new List<ReelEngine> { engines[regularIndex] }));
            _controllers.Add(new SlotActivationController(RespinMode, _sceneProvider.SlotScene.FindById<ControlNode>("slot_1").GetArray(),
                engines.Where((engine, index) => index != regularIndex).ToList()));
            // Starts in the regular mode, so the respin nodes stay off until a respin state is
            // entered.
            Switch(RegularMode);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // A fresh respin start and a restored respin session both land on the respin group.
            _stm.GetBeginReSpins().Entered += OnRespinsEntered;
            _stm.GetReSpinsRecovery().Entered += OnRespinsEntered;
            // Switching back on Exited rather than Entered keeps the respin group up until the
            // end-of-respins state has finished.
            _stm.GetEndOfReSpins().Exited += OnRespinsExited;
        }

        public override void Unsubscribe()
        {
            if (_stm != null)
            {
                _stm.GetBeginReSpins().Entered -= OnRespinsEntered;
                _stm.GetReSpinsRecovery().Entered -= OnRespinsEntered;
                _stm.GetEndOfReSpins().Exited -= OnRespinsExited;
            }

            base.Unsubscribe();
        }

        private void OnRespinsEntered() => Switch(RespinMode);

        private void OnRespinsExited() => Switch(RegularMode);

        public void Switch(int mode)
        {
            // Deactivation runs before activation, so for a moment neither group is active rather
            // than both. ToList is needed to reach List.ForEach.
            _controllers.Where(x => x.Mode != mode).ToList().ForEach(x => x.Deactivate());
            _controllers.Where(x => x.Mode == mode).ToList().ForEach(x => x.Activate());
            CurrentMode = mode;
        }

        public async Task SwitchAsync(int mode, CancellationToken token)
        {
            // Every deactivation finishes before any activation starts, and CurrentMode is written
            // only after both awaits complete.
            await Task.WhenAll(_controllers.Where(x => x.Mode != mode).Select(x => x.DeactivateAsync(token)));
            await Task.WhenAll(_controllers.Where(x => x.Mode == mode).Select(x => x.ActivateAsync(token)));
            CurrentMode = mode;
        }
    }
}

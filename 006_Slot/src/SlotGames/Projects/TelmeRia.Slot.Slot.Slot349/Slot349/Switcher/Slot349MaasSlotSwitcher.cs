/*
 * Shows and hides scene groups and reel engines as the game changes mode. Initialize registers one
 * activation controller per mode. Each controller gets the scene node named slot_{index} and the
 * engines the config assigns to that mode. Switch then deactivates every other mode's controllers
 * and activates the requested one. Initialize must run before Switch, or there are no controllers
 * to act on.
 */
namespace TelmeRia.Slot.Slot.Slot349.Switcher
{
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Slot.MultiEngine.SlotSwitch;
    using TelmeRia.Slot.Scene;
    using TelmeRia.Slot.Slot.Slot349.Configs;
    using Monosyne.Scene.V3;
    using Slots.Common.Utils;
    using System.Linq;

    public class Slot349MaasSlotSwitcher : MultiModeSlotSwitcherBase
    {
        private const string SlotTemplate = "slot_{0}";
        private const string ActiveState = "show_scaled";
        private readonly Slot349Config _config;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IMultiReelEngine _reelEngines;

        public Slot349MaasSlotSwitcher(ISlotSceneProvider slotSceneProvider, IMultiReelEngine reelEngines, Slot349Config config)
        {
            _slotSceneProvider = slotSceneProvider;
            _reelEngines = reelEngines;
            _config = config;
        }

        /// <summary>
        /// The regular and free-spin controllers each take a single engine from ReelEngines and use
        /// the default state. The respin controller gathers engines through the config's mode
        /// indexes and uses show.
        /// </summary>
        public override void Initialize()
        {
            ActivationControllers.Add(new SlotActivationController(_config.Switcher.RegularSlotMode, 
                GetSlotObjects(_config.Switcher.RegularSlotMode), 
                _reelEngines.ReelEngines[_config.Switcher.RegularSlotMode].GetArray(), "default", "hide"));

            ActivationControllers.Add(new SlotActivationController(_config.Switcher.FreeSpinSlotMode, 
                GetSlotObjects(_config.Switcher.FreeSpinSlotMode),
                _reelEngines.ReelEngines[_config.Switcher.FreeSpinSlotMode].GetArray(), "default", "hide"));

            ActivationControllers.Add(new SlotActivationController(_config.Switcher.RespinSlotMode, 
                GetSlotObjects(_config.Switcher.RespinSlotMode),
                _config.Switcher.GetModeEngineIndexes(_config.Switcher.RespinSlotMode).Select(i => _reelEngines.ReelEngines[i]).ToList(), "show", "hide"));
            
            // Both jackpot respin modes reuse the respin scene objects and engines but enter
            // show_scaled. The same nodes are therefore registered under three mode ids.
            ActivationControllers.Add(new SlotActivationController(_config.ParamsConfig.JackpotReSpinModeId, 
                GetSlotObjects(_config.Switcher.RespinSlotMode),
                _config.Switcher.GetModeEngineIndexes(_config.Switcher.RespinSlotMode).Select(i => _reelEngines.ReelEngines[i]).ToList(), ActiveState, "hide"));

            ActivationControllers.Add(new SlotActivationController(_config.ParamsConfig.DoubleJackpotReSpinModeId, 
                GetSlotObjects(_config.Switcher.RespinSlotMode),
                _config.Switcher.GetModeEngineIndexes(_config.Switcher.RespinSlotMode).Select(i => _reelEngines.ReelEngines[i]).ToList(), ActiveState, "hide"));
        }

        /// <summary>
        /// Deactivation runs before activation so that nodes shared between modes, such as the
        /// respin and jackpot groups, end in the requested mode's state. Every controller whose
        /// Mode matches is activated. A mode with no controller hides everything but is still
        /// stored as CurrentMode.
        /// </summary>
        public override void Switch(int mode)
        {
            var controllers = ActivationControllers.Where(c => c.Mode != mode);
            var controller = ActivationControllers.Where(c => c.Mode == mode);

            foreach (var contr in controllers)
            {
                contr.Deactivate();
            }

            foreach (var contr in controller)
            {
                contr.Activate();
            }

            CurrentMode = mode;
        }

        /// <summary>
        /// For index 1 the id is slot_1. The found node is wrapped in an array for the controller.
        /// </summary>
        private ControlNode[] GetSlotObjects(int engineIndex)
        {
            var name = string.Format(SlotTemplate, engineIndex.ToString());
            return _slotSceneProvider.SlotScene.FindById<ControlNode>(name).GetArray();
        }
    }
}

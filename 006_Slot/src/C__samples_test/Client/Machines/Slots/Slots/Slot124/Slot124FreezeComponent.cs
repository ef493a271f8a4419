/*
 * Plays a freeze and break animation on a per-reel scene node around the nudge movement.
 * Initialize must run first. It collects the nodes named frozen_0, frozen_1 and so on, creates the
 * action launcher on the game frame pulse, and finds the freeze sound. The before-moving call
 * restarts the sound, resets each requested node to the default state and runs their freeze
 * animations together. The after-moving call stops the sound and runs the break animations
 * together. Each call returns a task that ends when its animations end.
 */
namespace TelmeRia.Slot.Slot.Slot124
{
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Slots.Common.Utils;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Shared.Slot.ReelEngineInfra;
    using Slots.Common.Utils.Machines;
    using UtilsV3 = Slots.Common.Utils.Machines.UtilsV3;

    public class Slot124FreezeComponent : ISlotActionsHelper
    {
        /// <summary>
        /// Formatted with the reel number to find each reel's freeze node in the game scene.
        /// </summary>
        private const string SceneObjectTemplate = "frozen_{0}";

        private const string DefaultState = "default";
        private const string FreezeState = "freeze";
        private const string BreakState = "break";
        private const string FreezeSound = "freeze";

        private ContainerNode _gameScene;
        /// <summary>
        /// Keyed by reel number, filled without gaps from 0 upward; a reel with no node throws
        /// KeyNotFoundException when it is looked up.
        /// </summary>
        private Dictionary<int, ControlNode> _slotAnimations;

        private ActionLauncher _actionLauncher;
        private SoundPlayerNode _sound;

        public void Initialize(ContainerNode gameScene, ContainerNode soundScene)
        {
            _gameScene = gameScene;
            InitFreezes();

            // Launcher driven by the game's frame pulse; it is disposed in Deinitialize.
            _actionLauncher = new ActionLauncher(_gameScene.Game.FramePulse);

            // Breadth-first search of the sound scene for the node named by FreezeSound.
            var soundNode = soundScene.BfSearch<ControlNode>(FreezeSound);
            _sound = UtilsV3.GetSound(soundNode);

        }

        public void Deinitialize()
        {
            _actionLauncher?.Dispose();
        }

        public Task ExecuteActionsBeforeReelsMovingAsync(IEnumerable<int> reels)
        {
            // Stopping before playing restarts the sound from the beginning if it is still playing
            // from an earlier nudge.
            _sound.Stop();
            _sound.Play();

            foreach (var reel in reels)
            {
                // Each node goes back to the default state before its freeze animation is taken,
                // so a node left broken by an earlier nudge animates again.
                _slotAnimations[reel].PostStateMachineEvent(DefaultState);
            }

            var beforeAnimations = reels.Select(reel => _slotAnimations[reel].GetAnimation(FreezeState)).ToArray();

            ParallelInterval beforeAction = new ParallelInterval(beforeAnimations);

            return _actionLauncher.StartActionAsync(beforeAction);
        }

        public Task ExecuteActionsAfterReelsMovingAsync(IEnumerable<int> reels)
        {
            // The freeze sound ends as the break animation starts.
            _sound.Stop();

            var afterAnimations = reels.Select(reel => _slotAnimations[reel].GetAnimation(BreakState)).ToArray();

            ParallelInterval afterAction = new ParallelInterval(afterAnimations);

            return _actionLauncher.StartActionAsync(afterAction);
        }

        private void InitFreezes()
        {
            _slotAnimations = new Dictionary<int, ControlNode>();

            int reelNum = 0;
            // Collects frozen_0, frozen_1 and so on until the first missing name, so with frozen_0
            // to frozen_4 present the map holds 5 entries; any node after a gap is ignored.
            while (true)
            {
                string name = string.Format(SceneObjectTemplate, reelNum);

                var container = _gameScene.FindById<ControlNode>(name);
                if (container == null)
                    break;

                _slotAnimations.Add(reelNum, container);
                reelNum++;
            }
        }
    }
}

/*
 * Drives the darkening overlay and the rose-drop animation for slot 210's anticipation. Initialize
 * looks up the darkening node, a rose darkening node and one rose node per line, and creates an
 * action launcher on the game's frame pulse; it must run before the other methods. The scene-state
 * methods post named events to the darkening node. Several are async void, so callers such as the
 * stop action get no task to wait on.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Slot.Components;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot210.ReelAnticipator
{
    internal class Slot210SpecialReelAnimatorComponent : SlotComponent, ISpecialReelAnimator
    {
        private readonly ISlot210Helper _helper;
        private const string WholeDimState = "full";
        private const string WholeDimNoRosesState = "full_no_roses";
        private const string WildAppearSound = "wild_appear_sound";
        private const string Darkening = "darkening";
        private const string Anim2 = "anim_2_";
        private const int WildIconId = 2;
        private ControlNode _darkening;
        private ControlNode _roseDarkening;
        private ActionLauncher _actionLauncher;

        private readonly List<ControlNode> _droppedRoses = new List<ControlNode>();

        public Slot210SpecialReelAnimatorComponent(
            ISlot210Helper helper)
        {
            _helper = helper;
        }

        public override void Initialize()
        {
            base.Initialize();
            _darkening = MachineEnvironment.SlotScene.FindById<ControlNode>(Darkening);
            // The ids are "anim_2_" joined with "darkening", and "anim_2_0" up to LineCount - 1
            // for the roses.
            _roseDarkening = MachineEnvironment.SlotScene.FindById<ControlNode>(Anim2 + Darkening);
            for (var i = 0; i < MachineEnvironment.ReelConfig.LineCount; i++)
            {
                _droppedRoses.Add(MachineEnvironment.SlotScene.FindById<ControlNode>($"{Anim2}{i}"));
            }

            _actionLauncher = new ActionLauncher(MachineEnvironment.SlotScene.Game.FramePulse);
        }

        public void DimWholeScene()
        {
            _darkening.PostStateMachineEvent(WholeDimState);
        }

        public Task DimWholeSceneNoRosesAsync()
            => _darkening.PostStateMachineEventAsync(WholeDimNoRosesState);

        public async void UnDimWholeScene()
        {
            await _darkening.PostStateMachineEventAsync("default");
        }

        public async void OpenLeftReel()
        {
            await _darkening.PostStateMachineEventAsync("left");
        }

        public void OpenRightReel()
        {
            _darkening.PostStateMachineEvent("right");
        }

        public async void Open3HolesPortal()
        {
            await _darkening.PostStateMachineEventAsync("center");
        }

        public async void DropRosesAnim()
        {
            // Only reel 2 is checked for wilds.
            var wilds = FindWildsOnReel(2, CurrentResponse.ViewReels[2]);
            var actions = new List<AbstractIntervalAction>();
            _roseDarkening.PostStateMachineEvent("appear");
            // Waits 450 ms after the rose darkening appears before playing the wild sound.
            await _actionLauncher.StartActionAsync(new EmptyIntervalAction(450));
            _helper.PlaySound(WildAppearSound);

            // Roses drop from the bottom row upward. After each drop the collected 150 ms
            // intervals run in parallel before the next rose.
            for (var i = wilds.Count - 1; i >= 0; i--)
            {
                // The wild's row serves as the rose index, so there must be a rose node for every
                // row on the reel.
                _droppedRoses[wilds[i].Value].PostStateMachineEvent("drop");
                actions.Add(new SequenceInterval(new EmptyIntervalAction(150)));
                await _actionLauncher.StartActionAsync(new ParallelInterval(actions));
            }
        }

        public async void ClearRosesAnim()
        {
            var actions = new List<AbstractIntervalAction>();
            actions.Add(new SequenceInterval(new EmptyIntervalAction(100)));
            // The 100 ms wait starts before the roses reset, and the method returns only after it
            // completes.
            var clearTask = _actionLauncher.StartActionAsync(new ParallelInterval(actions));
            _droppedRoses.ForEach(x => x.PostStateMachineEvent("default"));
            await clearTask;
        }

        public void HideReelDarkening()
        {
            _roseDarkening.PostStateMachineEvent("disappear");
        }

        /// <summary>
        /// Returns a (reel index, row) pair for every cell holding wild id 2, from top to bottom.
        /// </summary>
        private IReadOnlyList<KeyValuePair<int, int>> FindWildsOnReel(int index, IReadOnlyList<int> reel)
        {
            var result = new List<KeyValuePair<int, int>>();
            for (var i = 0; i < reel.Count; i++)
            {
                if (reel[i] == WildIconId)
                {
                    result.Add(new KeyValuePair<int, int>(index, i));
                }
            }

            return result;
        }
    }
}

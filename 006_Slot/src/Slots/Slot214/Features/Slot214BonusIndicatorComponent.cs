/*
 * Drives the bonus indicator with two side lamps, lamp 0 for the left progressive group and lamp 1
 * for the right. A lamp is lit when the highest-id progressive in its group has reached its size.
 * Run refreshes both lamps after each spin. On a bonus spin it also plays a center, left or right
 * bonus animation, chosen by which groups were already full before the spin. Run holds the awaiter
 * with AddRef and Release while the animation plays. BonusStarted switches the indicator and both
 * lamps off. The controller wraps the scene nodes, and it is built in Initialize before the first
 * lamp update.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot214.Features
{
    internal class Slot214BonusIndicatorComponent : ListenerSlotComponent, IRunnerComponent,
        IListener<TelmeRia.Shared.Slot.Events.SlotEvents.BonusStarted>
    {
        private Slot214BonusIndicatorController _indicator;
        private readonly List<int> _leftIds;
        private readonly List<int> _rightIds;

        public Slot214BonusIndicatorComponent()
        {
            // Only the maximum id of each list is read later, through Max().
            _leftIds = Slot214Constants.LeftProgressiveIds.OrderByDescending(x => x).ToList();
            _rightIds = Slot214Constants.RightProgressiveIds.OrderByDescending(x => x).ToList();
        }

        public override void Initialize()
        {
            base.Initialize();

            _indicator = new Slot214BonusIndicatorController(MachineEnvironment.SlotScene);
            _indicator.Initialize();

            SetLightValue(StartGameResponse, 0, _leftIds);
            SetLightValue(StartGameResponse, 1, _rightIds);
        }

        public async void Run(Awaiter<bool> awaiter)
        {
            // Returns before AddRef, so a spin that follows a free-spin response neither holds nor
            // releases the awaiter.
            if (PreviousResponse != null && PreviousResponse.FreeSpins.Count > 0)
                return;

            awaiter.AddRef();

            SetLightValue(CurrentResponse, 0, _leftIds);
            SetLightValue(CurrentResponse, 1, _rightIds);

            if (CurrentResponse.IsBonus)
            {
                // Reads completion before this spin, falling back to the start-game state on the
                // first spin. For example, left full and right not full plays "left", and both
                // full plays "center".
                SpinResponse previous = PreviousResponse ?? StartGameResponse;
                var leftStatus = IsProgressCompleted(previous, _leftIds.Max());
                var rightStatus = IsProgressCompleted(previous, _rightIds.Max());

                // If neither side was full, no bonus animation plays and the awaiter is released
                // at once.
                if (leftStatus && rightStatus)
                    await _indicator.SetBonusCenterLightAsync();
                else if (leftStatus)
                    await _indicator.SetBonusLeftLightAsync();
                else if (rightStatus)
                    await _indicator.SetBonusRightLightAsync();
            }

            awaiter.Release();
        }

        /// <summary>
        /// slotId is the index into the lighter list, where 0 is left and 1 is right.
        /// </summary>
        private void SetLightValue(SpinResponse response, int slotId, List<int> progressionIds)
        {
            var isCompleted = IsProgressCompleted(response, progressionIds.Max());
            _indicator.SetSideLight(slotId, isCompleted);
        }

        private bool IsProgressCompleted(SpinResponse response, int id)
        {
            // Single throws if the response has no state with this id, or more than one. A
            // progress of 5 with size 5 counts as complete, but 4 with size 5 does not.
            var state = response.GetProgressiveStates().Single(x => x.id == id);
            return state.currentProgress == state.progressiveSize;
        }

        public void Handle(TelmeRia.Shared.Slot.Events.SlotEvents.BonusStarted message)
        {
            _indicator.ResetBonusIndicator();
            _indicator.ResetSideLight();
        }
    }

    internal class Slot214BonusIndicatorController
    {
        private readonly ContainerNode _scene;
        private List<AbstractNode> _lighters;
        private AbstractNode _bonus;

        public Slot214BonusIndicatorController(ContainerNode scene)
        {
            _scene = scene.FindById<ContainerNode>("bonus_indicator");
        }

        public void Initialize()
        {
            // SetSideLight indexes this list directly, so it must hold at least the lamps for ids
            // 0 and 1.
            _lighters = _scene.FindAllByPattern<AbstractNode>("lighter_{0}");
            _bonus = _scene.FindById("bonus_lighter");
        }

        public void SetSideLight(int id, bool enable)
        {
            _lighters[id].PostStateMachineEvent(enable ? "on" : "off");
        }

        public void ResetSideLight()
        {
            foreach (var light in _lighters)
                light.PostStateMachineEvent("off");
        }

        public Task SetBonusLeftLightAsync()
        {
            return _bonus.PostStateMachineEventAsync("left");
        }

        public Task SetBonusRightLightAsync()
        {
            return _bonus.PostStateMachineEventAsync("right");
        }

        public Task SetBonusCenterLightAsync()
        {
            return _bonus.PostStateMachineEventAsync("center");
        }

        public void ResetBonusIndicator()
        {
            _bonus.PostStateMachineEvent("default");
        }
    }
}

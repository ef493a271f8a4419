/*
 * Shows a wild indicator for each position of the wild icon when a request is made and plays a
 * wild sound once if there is any. The indicators are then reset in the runner stage. Positions
 * are kept in a flat array of 30, indexed line * 10 + reel. NeedToHide records which indicators
 * were shown, so only those are reset.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot188;
using TelmeRia.Slot.Slot.Slot214.Moving;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot214.Features
{
    internal sealed class Slot214RandomWildComponent : Slot188WildReelComponent, IRunnerComponent
    {
        private const int PositionsCount = 30;

        private AbstractNode _wildSound;

        protected override int ReelCount => 10;

        public Slot214RandomWildComponent(int wildIconId) : base(wildIconId)
        {
        }

        public override void Initialize()
        {
            // The flags start cleared on every Initialize.
            NeedToHide = new bool[PositionsCount];
            var indicatorHolder = MachineEnvironment.SlotScene.FindById<ContainerNode>("wild_holder");
            WildIndicators = indicatorHolder.FindAllByPattern<ControlNode>("icon_{0}");
            _wildSound = MachineEnvironment.SlotScene.FindById<AbstractNode>("wild_sound");
        }

        protected override void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
            var wildIconIndexes = current.FindIcons(WildIconId);

            foreach (var wildIconIndex in wildIconIndexes)
            {
                var arrayIndex = wildIconIndex.Line * ReelCount + wildIconIndex.Reel;
                WildIndicators[arrayIndex].PostStateMachineEvent("show");
                NeedToHide[arrayIndex] = true;
            }

            // One sound per request, however many wilds landed.
            if (!wildIconIndexes.IsNullOrEmpty())
            {
                _wildSound.PostStateMachineEvent("play");
            }
        }

        protected override void HideWildIndicatorsIcons()
        {
            for (var i = 0; i < PositionsCount; i++)
            {
                if (!NeedToHide[i])
                {
                    continue;
                }

                // The flag is cleared before the reset, so a second call does nothing until the
                // next request sets flags again.
                NeedToHide[i] = false;
                WildIndicators[i].PostStateMachineEvent("default");
            }
        }

        public void Run(Awaiter<bool> awaiter)
        {
            HideWildIndicatorsIcons();
        }
    }
}

/*
 * Shows only the winning icons on an animation reel engine after a spin, and gives the full view
 * back to the regular engine when respins end. Run reads the current and previous responses of the
 * stop state. When IsAvailable allows it, Run sets every cell that no win line covers to 0 and
 * activates the animation engine.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;

namespace TelmeRia.Slot.Slot.Slot170
{
    internal class Slot170AnimMultiReelEngineComponent : AnimMultiReelEngineComponent
    {
        public Slot170AnimMultiReelEngineComponent(int animEngineIndex) : base(animEngineIndex)
        {
        }

        public override void Run(Awaiter<bool> awaiter)
        {
            var currentResponse = GameStateMachine.Stop.CurrentResponse;
            var previousResponse = GameStateMachine.Stop.PreviousResponse;
            if (IsAvailable)
            {
                // Icon indexes from all win lines, with duplicates dropped because lines can share
                // cells.
                var winIcons = currentResponse.WinLines
                    .SelectMany(i => i.IconsIndexes)
                    .Distinct()
                    .ToArray();

                var visibleReels = currentResponse.ViewReels
                    .Select((r, indexReel) => r
                        .Select((l, indexLine) => winIcons.Contains(
                            MachineEnvironment.ReelConfig.ReelCount * indexLine + indexReel)
                            ? l
                            : 0)
                        .ToList());

                SetViewReels(ReelEngines[AnimEngineIndex], visibleReels.ToList());
                SetActiveAnimEngine(true);
            }

            // Respins just went from 1 or more to 0, so the regular engine gets the full current
            // view whatever IsAvailable returned.
            if (previousResponse.ReSpinCount > 0 && currentResponse.ReSpinCount == 0)
                SetViewReels(ReelEngines[Slot170Constants.RegularEngineIndex], currentResponse.ViewReels);
        }

        protected override bool IsAvailable
        {
            get
            {
                var currentResponse = GameStateMachine.Stop.CurrentResponse;
                var previousResponse = GameStateMachine.Stop.PreviousResponse;

                // && binds tighter than ||, so a scatter alone passes. Otherwise there must be a
                // win line with LineIndex above 0, CurrentFreeSpins must be 0, and the previous
                // CurrentFreeSpins must not be 1.
                return currentResponse?.WinLines != null && (currentResponse.IsScatter ||
                                                             currentResponse.WinLines.Any(line => line.LineIndex > 0) &&
                                                             currentResponse.CurrentFreeSpins == 0 &&
                                                             !(previousResponse.CurrentFreeSpins == 1));
            }
        }
    }
}

/*
 * Supplies a wild-aware scatter line animation. It uses the regular config and sounds, the scatter
 * and wild icon indexes, and a PlayedNonWilds list owned by this component.
 */
using System.Collections.Generic;
 using System.Linq;
 using Monosyne.Actions.Interval;
 using TelmeRia.Core.ReelNetAPI;
 using TelmeRia.Slot.Actions.Lines.Animations;
 using TelmeRia.Slot.Actions.NoWinLines.Actions.Wilds;
 
 namespace TelmeRia.Slot.Actions.NoWinLines.Animations.Wilds
 {
     class NoWinLinesScatterAnimationWildsComponent: ScatterAnimationComponent
     {
         /// <summary>
         /// Handed as the same instance to each scatter action built here, so it persists across
         /// spins.
         /// </summary>
         public readonly List<int> PlayedNonWilds = new List<int>();
 
         protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
         {
             // Scatter indexes precede wild indexes in the arguments.
             return new ScatterNoWinLineWildsAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines,
                 MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject,
                 GetRegularSpinConfig(), "repeated",
                 GetRegularSoundModel().GetWinSound(),
                 GetRegularSoundModel().GetStartSpinSound(), MachineEnvironment.SlotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList(),
                 MachineEnvironment.SlotParams.WildIcons.Select(icon => icon.IconIndex).ToList(), PlayedNonWilds);
         }
     }
 }

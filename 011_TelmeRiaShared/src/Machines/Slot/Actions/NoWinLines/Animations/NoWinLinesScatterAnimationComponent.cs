/*
 * Supplies the scatter line animation as a ScatterNoWinLineAction. It uses the regular spin
 * config, regular win and start-spin sounds, and the scatter icon indexes from the slot
 * parameters.
 */
using System.Linq;
 using Monosyne.Actions.Interval;
 using TelmeRia.Core.ReelNetAPI;
 using TelmeRia.Slot.Actions.Lines.Animations;
 using TelmeRia.Slot.Actions.NoWinLines.Actions;
 
 namespace TelmeRia.Slot.Actions.NoWinLines.Animations
 {
     class NoWinLinesScatterAnimationComponent : ScatterAnimationComponent
     {
         protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
         {
             // The "repeated" string is passed through as the animation argument.
             return new ScatterNoWinLineAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines,
                 MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, GetRegularSpinConfig(),
                 "repeated", GetRegularSoundModel().GetWinSound(),
                 GetRegularSoundModel().GetStartSpinSound(), MachineEnvironment.SlotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList());
         }
     }
 }

/*
 * Supplies the bonus animation as a BonusNoWinLineAction built from the spin response and machine
 * environment. It uses the regular spin config, the regular win sound, and the bonus icon indexes
 * from the slot parameters.
 */
using System.Linq;
 using Monosyne.Actions.Interval;
 using TelmeRia.Core;
 using TelmeRia.Core.ReelNetAPI;
 using TelmeRia.Slot.Actions.Lines.Animations;
 
 namespace TelmeRia.Slot.Actions.NoWinLines.Animations
 {
     class NoWinLinesBonusAnimationComponent: BonusAnimationComponent
     {
         protected override AbstractIntervalAction CreateBonusAnimation(SpinResponse response)
         {
             // The "repeated" string is passed through unchanged as the animation argument.
             return new NoWinLines.Actions.BonusNoWinLineAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines,
                 MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, GetRegularSpinConfig(), "repeated",
                 GetRegularSoundModel().GetWinSound(),
                 MachineEnvironment.SlotParams.BonusIcons.Select(icon => icon.IconIndex).ToList());
         } 
     }
 }

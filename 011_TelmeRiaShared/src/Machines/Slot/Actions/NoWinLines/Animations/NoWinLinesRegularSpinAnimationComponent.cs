/*
 * Supplies the start-spin, line and auto-spin line animations for regular play, using actions that
 * colour win lines per symbol position. The start action takes the first anticipator activator, if
 * any. Line animations receive wild, bonus and scatter icon indexes from the slot parameters.
 */
using System.Linq;
 using Monosyne.Actions.Interval;
 using TelmeRia.Core;
 using TelmeRia.Core.AnimationActivators;
 using TelmeRia.Core.ReelNetAPI;
 using TelmeRia.Core.Sounds;
 using TelmeRia.Slot.Actions.Lines;
 using TelmeRia.Slot.Actions.Lines.Animations;
 using TelmeRia.Slot.Actions.Scale;
 using TelmeRia.Slot.Actions.NoWinLines.Actions;
 using Monosyne.Scene.V3;
 
 namespace TelmeRia.Slot.Actions.NoWinLines.Animations
 {
     class NoWinLinesRegularSpinAnimationComponent: RegularSpinAnimationComponent
     {
         /// <summary>
         /// Passed to the auto-spin action, whose sound steps act on it.
         /// </summary>
         protected SoundPlayerNode FsSound;

         protected override AbstractIntervalAction CreateStartSpinAnimation()
         {
             // The null-conditional yields a null activator when AnticipatorActivator is null.
             return new StartSpinAction(MachineEnvironment.ReelEngine, MachineEnvironment.AnticipatorActivator?.FirstOrDefault(),
                 MachineEnvironment.GameConfig.AnticipationConfig, MachineEnvironment.LineRenderObject,
                 GetRegularSoundModel().GetStartSpinSound(), GetRegularSpinConfig());
         }

         protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
         {
             // No exclusion list is passed, so lines with LineIndex 0 are left out of the per-line
             // stages.
             return new RegularSpinNoWinLineAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines,
                 MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, GetRegularSpinConfig(), "repeated",
                 MachineEnvironment.SlotParams.WildIcons.Select((icon) => icon.IconIndex).ToList(),
                 MachineEnvironment.SlotParams.BonusIcons.Select((icon) => icon.IconIndex).ToList(),
                 MachineEnvironment.SlotParams.ScatterIcons.Select((icon) => icon.IconIndex).ToList(),
                 GetRegularSoundModel().GetWinSound());
         }

         protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
         {
             // Auto spins use the free-spin config and the sound model supplied by the caller,
             // rather than the regular ones used above.
             return new AutoSpinNoWinLineAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines,
                 MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, MachineEnvironment.GameConfig.FreeSpinConfig,
                 soundModelFactory.GetWinSound(), FsSound);
         }
     }
 }

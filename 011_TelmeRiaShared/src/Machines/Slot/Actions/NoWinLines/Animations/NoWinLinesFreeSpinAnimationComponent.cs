/*
 * Supplies free-spin and scatter animations that colour win lines per symbol position. The
 * free-spin animation wraps its lines with FsSound. The scatter animation takes the free-spin win
 * and start-spin sounds plus the scatter icon indexes. Both read the free-spin config from the
 * game config.
 */
using System.Linq;
 using Monosyne.Actions.Interval;
 using TelmeRia.Core;
 using TelmeRia.Core.ReelNetAPI;
 using TelmeRia.Slot.Actions.Lines.Animations;
 using Monosyne.Scene.V3;
 
 namespace TelmeRia.Slot.Actions.NoWinLines.Animations
 {
     class NoWinLinesFreeSpinAnimationComponent: FreeSpinAnimationComponent
     {
         /// <summary>
         /// Handed to every free-spin line action as its sound node; the shown code never assigns
         /// it, so a subclass or other code must set it.
         /// </summary>
         protected SoundPlayerNode FsSound;
         
         protected override AbstractIntervalAction CreateFreeSpinAnimation(SpinResponse response)
         {
             return new NoWinLines.Actions.FreeSpinNoWinLineAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines, 
                 MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, MachineEnvironment.GameConfig.FreeSpinConfig,
                 MachineEnvironment.FreeSpinSoundModel.GetWinSound() , FsSound);
         }

         /// <summary>
         /// Scatter lines also use free-spin config and sounds here, not the regular ones.
         /// </summary>
         protected override AbstractIntervalAction CreateScatterAnimation(SpinResponse response)
         {
             return new NoWinLines.Actions.ScatterNoWinLineAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines,
                 MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, MachineEnvironment.GameConfig.FreeSpinConfig,
                 "repeated", MachineEnvironment.FreeSpinSoundModel.GetWinSound(),
                 MachineEnvironment.FreeSpinSoundModel.GetStartSpinSound(), MachineEnvironment.SlotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList());
         }
     }
 }

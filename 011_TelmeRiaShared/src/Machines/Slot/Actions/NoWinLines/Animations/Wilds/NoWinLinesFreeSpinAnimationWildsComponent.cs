/*
 * Replaces the free-spin animation with a wild-aware variant. The rest of the free-spin
 * component's behaviour is kept. The variant also receives the wild icon indexes and a list shared
 * across spins.
 */
using System.Collections.Generic;
 using System.Linq;
 using Monosyne.Actions.Interval;
 using TelmeRia.Core.ReelNetAPI;
 using TelmeRia.Slot.Actions.NoWinLines.Actions.Wilds;
 
 namespace TelmeRia.Slot.Actions.NoWinLines.Animations.Wilds
 {
     class NoWinLinesFreeSpinAnimationWildsComponent: NoWinLinesFreeSpinAnimationComponent
     {
         /// <summary>
         /// The same list instance goes to every action this component creates, so entries an
         /// action stores there are visible to later ones.
         /// </summary>
         public readonly List<int> PlayedNonWilds = new List<int>();
 
         protected override AbstractIntervalAction CreateFreeSpinAnimation(SpinResponse response)
         {
             // An empty string is passed where the regular variants pass "repeated".
             return new FreeSpinNoWinLineWildsAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines,
                 MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, MachineEnvironment.GameConfig.FreeSpinConfig,
                 MachineEnvironment.FreeSpinSoundModel.GetWinSound(), FsSound, string.Empty,
                 MachineEnvironment.SlotParams.WildIcons.Select(icon => icon.IconIndex).ToList(), PlayedNonWilds);
         }
     }
 }

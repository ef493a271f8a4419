/*
 * Wraps the inherited auto-spin line animation in sound steps and recolours its win lines. When
 * the spin has win lines, a LowSoundAction on FsSound runs first, then the base animation, then a
 * PlaySoundAction on the same node, all in series. GetColoringLines is overridden so each distinct
 * symbol position on the win lines gets its own bound line. That line is coloured by the symbol
 * the reels show there.
 */
using System.Collections.Generic;
 using Monosyne.Actions.Interval;
 using TelmeRia.Core;
 using TelmeRia.Core.BaseGame.Config;
 using TelmeRia.Core.Lines;
 using TelmeRia.Core.ReelNetAPI.Model;
 using TelmeRia.Core.ReelsSceneObjects;
 using TelmeRia.Slot.Actions.Lines;
 using TelmeRia.Slot.Actions.Sounds;
 using Monosyne.Actions;
 using Monosyne.Scene.V3;
 
 namespace TelmeRia.Slot.Actions.NoWinLines.Actions
 {
     class AutoSpinNoWinLineAction: AutoSpinLineAction
     {
         /// <summary>
         /// Visible symbols indexed as [reel][row]; only read when colouring lines.
         /// </summary>
         protected readonly List<List<int>> ViewReels;
         /// <summary>
         /// Sound node both sound steps act on; it defaults to null when the caller omits it.
         /// </summary>
         protected readonly SoundPlayerNode FsSound;
 
         public AutoSpinNoWinLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer,
             ISpinConfig config, SoundPlayerNode winSound, SoundPlayerNode fsSound = null) :
             base(engine, winLines, lineModel, lineRenderer, config, winSound)
         {
             ViewReels = viewReels;
             FsSound = fsSound;
         }
 
         protected override AbstractIntervalAction Build()
         {
             // With no win lines the inherited build is returned as is, so no sound steps are
             // added around it.
             if (WinLines.Length == 0)
             {
                 return base.Build();
             }
             
             // Order matters: the sound step before the base animation and the play step after it
             // both act on the same node, so swapping them changes which state the sound is left
             // in.
             return new SeriesAction(
                 new LowSoundAction(FsSound),
                 base.Build(),
                 new PlaySoundAction(FsSound)
             );
         }
 
         /// <summary>
         /// Colours per symbol position rather than per line, using the symbol in ViewReels at each
         /// position.
         /// </summary>
         protected override IEnumerable<ColoringLine> GetColoringLines()                                  
         {
             return NoWinLinesUtils.GetColoringLines(WinLines, ViewReels, Engine, LineModel);
         }
     }
 }

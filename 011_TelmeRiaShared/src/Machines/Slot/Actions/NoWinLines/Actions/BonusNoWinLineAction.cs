/*
 * Makes the inherited bonus line animation colour its win lines per symbol position instead of per
 * line. Each distinct position gets a bound line in the colour of the symbol the reels show there.
 * Construction is left entirely to the base class.
 */
using System.Collections.Generic;
 using TelmeRia.Core;
 using TelmeRia.Core.BaseGame.Config;
 using TelmeRia.Core.Lines;
 using TelmeRia.Core.ReelNetAPI.Model;
 using TelmeRia.Core.ReelsSceneObjects;
 using TelmeRia.Slot.Actions.Lines;
 using Monosyne.Scene.V3;
 
 namespace TelmeRia.Slot.Actions.NoWinLines.Actions
 {
     class BonusNoWinLineAction: BonusLineAction
     {
         public BonusNoWinLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer,
             ISpinConfig config, string animation, SoundPlayerNode sound, List<int> bonusIcons):
             base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, sound, bonusIcons)
         {
             
         }
 
         /// <summary>
         /// ViewReels comes from the base class, which receives the visible symbols through the
         /// constructor.
         /// </summary>
         protected override IEnumerable<ColoringLine> GetColoringLines()
         {
             return NoWinLinesUtils.GetColoringLines(WinLines, ViewReels, Engine, LineModel);
         }
     }
 }

/*
 * Builds the regular-spin win animation in three stages and draws each line as coloured per-symbol
 * segments. First all lines blink once while the win sound plays. Then each non-excluded line
 * plays in turn with sound. Finally a repeating stage blinks all lines and replays the silent
 * per-line actions. Both later stages are created lazily. The first lazy stage fills
 * noSoundActions, and the repeating stage reads that list, so the first stage must be built before
 * the second.
 */
using System.Collections.Generic;
 using System.Linq;
 using Monosyne.Actions.Interval;
 using TelmeRia.Core;
 using TelmeRia.Core.BaseGame;
 using TelmeRia.Core.BaseGame.Config;
 using TelmeRia.Core.Lines;
 using TelmeRia.Core.ReelNetAPI.Model;
 using TelmeRia.Core.ReelsSceneObjects;
 using TelmeRia.Slot.Actions.Lines;
 using TelmeRia.Slot.Actions.Sounds;
 using Monosyne;
 using Monosyne.Actions;
 using Monosyne.Ext.Actions;
 using Monosyne.Scene.V3;
 
 namespace TelmeRia.Slot.Actions.NoWinLines.Actions
 {
     class RegularSpinNoWinLineAction: RegularSpinLineAction
     {
         /// <summary>
         /// LineIndex values left out of both per-line stages.
         /// </summary>
         protected readonly IList<int> _excludeIndexes;
 
         public RegularSpinNoWinLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel,
             IReelsLinesObject lineRenderer, ISpinConfig config, string animation, List<int> wildIndexes,
             List<int> bonusIndexes, List<int> scatterIndexes, SoundPlayerNode sound, IList<int> excludeIndexes = null)
             : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound)
         {
             _excludeIndexes = excludeIndexes ?? new List<int> { 0 };
         }
 
         protected override AbstractIntervalAction Build()
         {
             // No win lines produces a zero-length action, so no sound or blinking happens.
             if (WinLines.Length == 0)
             {
                 return new EmptyIntervalAction(0);
             }
             
             // Opening stage: the win sound plays while every line blinks, then stops.
             var actions = new List<AbstractIntervalAction>
             {
                 new PlaySoundAction(WinSound),
                 AllLineBlinkAction(false),
                 new StopSoundAction(WinSound)
             };
             
             // Filled inside the first lazy stage and read by index in the repeating stage.
             var noSoundActions = new List<AbstractIntervalAction>();
             // Materialised once, so both stages iterate the same lines in the same order, keeping
             // noSoundActions[i] aligned with lines[i].
             var lines = WinLines.Where((l) => !_excludeIndexes.Contains(l.LineIndex)).ToList();
             
             return new SeriesAction(new SeriesAction(actions), new GCFriendlyLazyAction(() => {
                 var firstStageActions = new List<AbstractIntervalAction>();
                 for (int i = 0; i < lines.Count; i++)
                 {
                     Line line = lines[i];
                     
                     // line is declared inside the loop body, so each closure captures its own
                     // line rather than the last one.
                     var noSoundAction = new OnceFactoredLazyAction(() => GetSingleLineWithoutSoundAction(line));
                     noSoundActions.Add(noSoundAction);
                     
                     // The silent action is handed in, so the same instance is later replayed in
                     // the repeating stage.
                     firstStageActions.Add(new OnceFactoredLazyAction(() =>
                         GetSingleLineWithSoundAction(line, noSoundAction)));
                 }
                 
                 // If every line was excluded, the stage collapses to a zero-length action.
                 return firstStageActions.Count > 0 ? new SkippableSeriesAction(firstStageActions) : new EmptyIntervalAction(0);
             }), 
                 new RepeatInterval(new OnceFactoredLazyAction(() => {
                     // The all-lines blink always leads the repeating stage, followed by each
                     // stored silent line action in line order.
                     var secondStageActions = new List<AbstractIntervalAction>
                         {AllLineBlinkAction(true)};
 
                     for (int i = 0; i < lines.Count; i++)
                     {
                         secondStageActions.Add(noSoundActions[i]);
                     }
 
                     return secondStageActions.Count > 0
                         ? new SkippableSeriesAction(secondStageActions)
                         : new EmptyIntervalAction(0);
                 }), 0)
             );
         }
 
         /// <summary>
         /// Builds one line's icons and segments. The line must belong to WinLines, because
         /// iconInfo only holds their positions, and it must have at least one position.
         /// </summary>
         protected override AnimationLinesDataItem CreateAnimationItem(Line line, int wildIconIndex = -1)
         {
             var response = new AnimationLinesDataItem();
             // Rebuilt on every call from all win lines.
             Dictionary<int, IconInfo> iconInfo = CreateIconInfo(WinLines, ViewReels);
             List<int> lineIcons =
                 line.IconsIndexes.Select(p => iconInfo[p].IconId).ToList();
             // Default colour comes from the first symbol on the line.
             Color lineColor = NoWinLinesUtils.GetBoundColor(lineIcons[0], LineModel);
             
             // A non-wild symbol, when present, sets the colour instead. For example, symbols
             // [wild, 4, 4] take the colour of 4; an all-wild line keeps the first symbol's
             // colour.
             if (lineIcons.Any(p => !_wildIndexes.Contains(p)))
             {
                 lineColor = NoWinLinesUtils.GetBoundColor(lineIcons.First(p => !_wildIndexes.Contains(p)), LineModel);
             }
             
             // Every position on the line receives a highlighted icon and a bound line in the
             // single colour chosen above.
             foreach (var iconIndex in line.IconsIndexes)
             {
                 response.IconsBatch.Add(new IconIndex(iconInfo[iconIndex].ReelId, iconInfo[iconIndex].RowId, iconInfo[iconIndex].IconId, true));
                 response.LinesBatch.Add(new ColoringLine(lineColor, LineModel.GetSymbolBoundLine(iconIndex).Line));
             }
 
             return response;
         }
 
         protected virtual AbstractIntervalAction GetSingleLineWithSoundAction(Line line, AbstractIntervalAction noSoundAction)
         {
             return new SingleLineSoundBlinkAction(Engine, WinLines, GetAnimationItem(line), _wildIndexes, noSoundAction);
         }
 
         protected override IEnumerable<ColoringLine> GetColoringLines()
         {
             return NoWinLinesUtils.GetColoringLines(WinLines, ViewReels, Engine, LineModel);
         }
 
         /// <summary>
         /// Maps each board position to its reel, row and visible symbol.
         /// </summary>
         protected virtual Dictionary<int, IconInfo> CreateIconInfo(IEnumerable<Line> winLines, IReadOnlyList<List<int>> viewReels)
         {
             // Distinct keeps positions shared by several lines from producing duplicate keys,
             // which ToDictionary would reject.
             var indexes = winLines.SelectMany(p => p.IconsIndexes).Distinct().ToList();
             int reelCount = Engine.ReelConfig.ReelCount;
             // With 5 reels, position 7 maps to reel 7 % 5 = 2 and row 7 / 5 = 1, and reads
             // viewReels[2][1].
             return indexes.Select(p => new IconInfo
             {
                 OrdinalNumber = p,
                 ReelId = p % reelCount,
                 RowId = p / reelCount,
                 IconId = viewReels[p % reelCount][p / reelCount]
             }).ToDictionary(p => p.OrdinalNumber, p => p);
         }
     }
 }

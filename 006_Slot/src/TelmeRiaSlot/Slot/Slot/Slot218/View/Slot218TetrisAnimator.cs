/*
 * Animates the falling-block egg board of a slot bonus by drawing eggs into an IconsNode placed
 * under the scene's "tetris_holder" node. Each egg is an IconsInfo entry in the node's
 * DrawableIcons list, and eggs are found again by matching their grid position to an entry's pixel
 * position. Initialize must run before any other call, because it resolves the scene nodes, loads
 * the icon and sound scenes and builds the icon model the other methods use. The async methods
 * grow, drop, break and fly eggs by posting state-machine events to nodes and awaiting them. Some
 * are started, some awaited and some posted without waiting.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Icons;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.Slot218;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot218.IconsPriceProvider;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using ReelsEngine;
using ReelsEngine.Components;
using ReelsEngine.ReelsSceneObjects;
using Slots.Common;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot218
{
    public class Slot218TetrisAnimator : SlotComponent, ITetrisAnimator
    {
        /// <summary>
        /// Largest distance between two pixel positions that still counts as the same grid cell in
        /// GetIconIndexOnPosition.
        /// </summary>
        private const float DeltaEqualPositions = 0.01f;

        /// <summary>
        /// Wait in GrowEggsAsync between starting the "grow" animation and swapping the grown eggs
        /// to static icons.
        /// </summary>
        private const int GrowEggsTime = 650;

        /// <summary>
        /// Both animation names are also handed to SymbolIconModel in Initialize, next to the
        /// "default" event posted after each animation.
        /// </summary>
        private const string GrowAnimationName = "grow";
        private const string BreakAnimationName = "break";

        private const string GoldenEggFlightStateName = "egg_flight_gold";

        /// <summary>
        /// Maps a colored egg icon id to the color index used in CollectColorEggAsync's state name;
        /// any id not in this map throws KeyNotFoundException there.
        /// </summary>
        private readonly IReadOnlyDictionary<int, int> _iconIdToColorIndexMap = new Dictionary<int, int>
        {
            {35, 2},
            {34, 1},
            {38, 0},
            {37, 4},
            {36, 3}
        };

        private readonly IIconsValueProvider _iconsValueProvider;

        private readonly IIconsValueControllerFactory _factory;
        private readonly IStageHolder _stageHolder;

        private IconsNode _gameField;
        private ContainerNode _gameFieldHolder;
        private AbstractNode _coloredEggs;
        /// <summary>
        /// Five flight nodes "egg_flight_gold_0" to "_4", indexed by the column of the burnt golden
        /// egg.
        /// </summary>
        private AbstractNode[] _goldenEggs;
        private AbstractNode _highlight;
        private AbstractNode _goldenEggMeter;
        private AbstractTextRendererNode _goldenEggPrize;
        private AbstractNode _multiplier;

        private ContainerNode _loadedIconsSet;

        private AbstractNode _sounds;
        private IIconModel _iconModel;
        private ActionLauncher _actionLauncher;
        private Index _drawIndex;
        private MultiEngineMachineEnvironment _multiEnvironment;

        private IIconsValueController _valueController;

        private ContainerNode _soundScene;

        public Slot218TetrisAnimator(
            IIconsValueProvider iconsValueProvider,
            IIconsValueControllerFactory factory,
            IStageHolder stageHolder)
        {
            _iconsValueProvider = iconsValueProvider;
            _factory = factory;
            _stageHolder = stageHolder;
        }

        public override void Initialize()
        {
            base.Initialize();

            _drawIndex = MachineEnvironment.ReelEngine.EntitiesEngine
                .GetComponentIndex(ComponentNames.DrawableIndex);
            _multiEnvironment = (MultiEngineMachineEnvironment) MachineEnvironment;

            // With IconDrawOrderComparer set to null, the field's DrawOrder of 2 is the only
            // draw-order setting made here.
            _gameField = new IconsNode(MachineEnvironment.Game)
            {
                DrawOrder = 2,
                IconDrawOrderComparer = null
            };
            _gameFieldHolder = MachineEnvironment.SlotScene.FindById<ContainerNode>("tetris_holder");
            _gameFieldHolder.AddChild(_gameField);

            _multiplier = MachineEnvironment.SlotScene.FindById<AbstractNode>("multi");
            _goldenEggMeter = MachineEnvironment.SlotScene.FindById<AbstractNode>("golden_egg_prize_meter");
            _goldenEggPrize = MachineEnvironment.SlotScene.FindById<AbstractTextRendererNode>("golden_egg_prize");
            _highlight = MachineEnvironment.SlotScene.FindById<AbstractNode>("egg_row_highlight");
            _coloredEggs = MachineEnvironment.SlotScene.FindById<AbstractNode>("egg_flight");

            // The array holds five nodes, so FlyGoldenEggToMeterAsync only accepts columns 0 to 4.
            _goldenEggs = new AbstractNode[5];
            for (var i = 0; i < _goldenEggs.Length; i++)
            {
                _goldenEggs[i] = MachineEnvironment.SlotScene.FindById<AbstractNode>(
                    string.Format("egg_flight_gold_{0}", i));
            }

            _sounds = MachineEnvironment.SlotScene.FindById<AbstractNode>("sounds");

            _actionLauncher = new ActionLauncher(MachineEnvironment.SlotScene.Game.FramePulse, null);

            _loadedIconsSet = MachineEnvironment.ResourceFactory
                .Load<ContainerNode>(MachineEnvironment.SlotParams.ResourceConvention.IconsSceneName);
            _loadedIconsSet.Initialize();

            var nameConvention = new DefaultIconNameConvention(
                MachineEnvironment.SlotParams.ResourceConvention.StaticIconNamePattern,
                MachineEnvironment.SlotParams.ResourceConvention.AnimIconNamePattern);

            _soundScene = MachineEnvironment.ResourceFactory
                .Load<ContainerNode>(MachineEnvironment.SlotParams.ResourceConvention.SoundSceneName);

            // The icon model must exist before the value controller below, which is created from
            // it for the golden egg ids and the "coin_txt" name.
            _iconModel = new SymbolIconModel(_loadedIconsSet, _soundScene, nameConvention, new List<Symbol>(),
                new[] {GrowAnimationName, BreakAnimationName});

            _valueController = _factory.Create(_iconModel, Slot218Constants.GoldenEggIds, "coin_txt");
            // From here on, every OnValuesChanged event pushes the provider's current IconValues
            // into the value controller.
            _iconsValueProvider.OnValuesChanged += UpdateValues;
        }

        private void UpdateValues()
        {
            _valueController.UpdateValues(_iconsValueProvider.IconValues);
        }

        /// <summary>
        /// Each egg is placed at its StartLine. An egg already drawn there keeps its entry, and
        /// otherwise an animated icon is appended; either way its list index is recorded for the
        /// swap after the wait.
        /// </summary>
        public async Task GrowEggsAsync(IReadOnlyList<TetrisFallingItemData> eggs)
        {
            var indexes = new List<int>();
            foreach (var egg in eggs)
            {
                var index = GetIconIndexOnPosition(egg.Column, egg.StartLine);
                if (index >= 0)
                {
                    indexes.Add(index);
                }
                else
                {
                    _gameField.DrawableIcons.Add(CreateIconInfo(egg.Column, egg.StartLine, egg.IconIndex, true));
                    indexes.Add(_gameField.DrawableIcons.Count - 1);
                }
            }

            // The grow and reset events are posted once per distinct icon id, not once per egg.
            var distinctIconIds = eggs.Select(x => x.IconIndex).Distinct().ToList();

            distinctIconIds.ForEach(iconId =>
            {
                AnimateIcon(iconId, GrowAnimationName);
            });

            await GameTimer.Wait(GrowEggsTime);

            // After the wait, every recorded entry gets a static icon of the same id at the same
            // position.
            indexes.ForEach(index =>
            {
                ReplaceIconAtIndex(index, false);
            });

            distinctIconIds.ForEach(iconId =>
            {
                AnimateIcon(iconId, "default");
            });
        }

        /// <summary>
        /// Eggs whose StartLine equals EndLine are skipped. Each other egg gets an interpolation
        /// from its start cell to its end cell over fallTime, and all of them run in parallel.
        /// </summary>
        public async Task FallEggsAsync(IReadOnlyList<TetrisFallingItemData> eggs)
        {
            const float fallTime = 300f;
            var interpolationActions = new List<AbstractIntervalAction>();
            for (var i = 0; i < eggs.Count; i++)
            {
                var egg = eggs[i];
                if (egg.StartLine == egg.EndLine)
                {
                    continue;
                }

                var positionStart = PositionOnReel(egg.Column, egg.StartLine);
                var positionEnd = PositionOnReel(egg.Column, egg.EndLine);

                // The egg must already be drawn at its start cell, because the index found here is
                // used directly.
                var index = GetIconIndexOnPosition(egg.Column, egg.StartLine);
                var icon = _gameField.DrawableIcons[index];

                var interpolate =
                    new InterpolateIntervalAction<Vector2D>().WithParameters(fallTime, positionStart, positionEnd,
                        Vector2D.LinearInterpolation);

                // Each step writes a new IconsInfo into the slot captured above, so the list must
                // not be reordered or shortened while the fall runs.
                interpolate.ValueChange += newPosition =>
                {
                    _gameField.DrawableIcons[index] = new IconsInfo
                    {
                        Icon = icon.Icon,
                        Id = icon.Id,
                        Position = newPosition
                    };
                };

                interpolationActions.Add(interpolate);
            }

            // When no egg moves, neither the sound nor the action launcher is started.
            if (interpolationActions.Any())
            {
                // The drop sound is started first and awaited last, so it plays alongside the
                // fall.
                var soundTask = _sounds.PostStateMachineEventAsync("eggs_drop", _stageHolder.CurrentStage.StageCancellationToken);
                await _actionLauncher.StartActionAsync(new ParallelInterval(interpolationActions));
                await soundTask;
            }
        }

        public async Task BurnWhiteEggAsync(int column, int iconId)
        {
            await AnimateAndRemoveAsync(column, 2, iconId, BreakAnimationName);
            await _sounds.PostStateMachineEventAsync("blank_egg_disappears", _stageHolder.CurrentStage.StageCancellationToken);
        }

        /// <summary>
        /// After the break, the flight and meter update use balanceAfterPayment as the new meter
        /// value.
        /// </summary>
        public async Task BurnGoldenEggAsync(int column, int iconId, long payAmount, long balanceAfterPayment, bool isJackpot)
        {
            await AnimateAndRemoveAsync(column, 2, iconId, BreakAnimationName);
            await FlyGoldenEggToMeterAsync(column, balanceAfterPayment, isJackpot);
        }

        public async Task BurnColorEggAsync(int column, int iconId)
        {
            await AnimateAndRemoveAsync(column, 2, iconId, BreakAnimationName);
            await CollectColorEggAsync(column, iconId);
        }

        /// <summary>
        /// Converts every drawn entry back to a column and line and makes it fall from that line to
        /// line + 1. FallEggsAsync finds each one again by position, so every line moves down by
        /// one cell together.
        /// </summary>
        public Task ShiftFieldOneLineDownAsync()
        {
            var eggs = new List<TetrisFallingItemData>();
            foreach (var iconsInfo in _gameField.DrawableIcons)
            {
                int column, line;
                GetColumnAndReelFromPosition(iconsInfo.Position, out column, out line);
                eggs.Add(new TetrisFallingItemData(column, line, line + 1, iconsInfo.Id));
            }
            return FallEggsAsync(eggs);
        }

        /// <summary>
        /// The returned task is the message's own task, so it completes only when the receiver of
        /// JackpotEvent completes it.
        /// </summary>
        public Task ShowJackpotPopupAsync(long winAmount, JackpotTypes jackpot, int multiplier, bool isGold)
        {
            var msg = new Slot218Events.JackpotEvent(winAmount, jackpot, multiplier, isGold);
            MachineEnvironment.EventAggregator.SendMessage(msg);
            return msg.Task;
        }

        public Task ShowJackpotFreeSpinsPopupAsync(int freeSpinsCount)
        {
            var msg = new Slot218Events.JackpotPostponedFreeSpins(freeSpinsCount);
            MachineEnvironment.EventAggregator.SendMessage(msg);
            return msg.Task;
        }

        /// <summary>
        /// The outer list is indexed by reel and the inner list by line. Only ids in AllEggsIconIds
        /// are drawn, as static icons appended to the field.
        /// </summary>
        public void PutStaticIconsOnPositions(IReadOnlyList<IReadOnlyList<int>> initialIcons)
        {
            for (var reel = 0; reel < initialIcons.Count; reel++)
            {
                for (var line = 0; line < initialIcons[reel].Count; line++)
                {
                    if (!Slot218Constants.AllEggsIconIds.Contains(initialIcons[reel][line]))
                    {
                        continue;
                    }

                    _gameField.DrawableIcons.Add(CreateIconInfo(reel, line, initialIcons[reel][line], false));
                }
            }
        }

        /// <summary>
        /// Every entity with both a drawable index and a position in each respins engine gets draw
        /// index 39.
        /// </summary>
        public void HardSetToEmptyIcon()
        {
            foreach (var engineIndex in Slot218Constants.RespinsEngines)
            {
                var engine = _multiEnvironment.MultiReelEngines.ReelEngines[engineIndex].EntitiesEngine;

                var filter = engine.GetFilterByIndex(
                    engine.GetComponentIndex(ComponentNames.DrawableIndex),
                    engine.GetComponentIndex(ComponentNames.Position));

                engine.GetEntities(filter)
                    .Array.ForEach(entity =>
                    {
                        entity.Set(_drawIndex, 39);
                    });
            }
        }

        /// <summary>
        /// For each respins engine, GetForceStopedEntity is called with j from 0 to 4 and a second
        /// argument of 0, and each entity it returns gets draw index 39.
        /// </summary>
        public void SetAllStoppedToEmpty()
        {
            foreach (var engineIndex in Slot218Constants.RespinsEngines)
            {
                var engine = _multiEnvironment.MultiReelEngines.ReelEngines[engineIndex];

                for (var j = 0; j < 5; j++)
                {
                    engine.GetForceStopedEntity(j, 0).Set(_drawIndex, 39);
                }
            }
        }

        /// <summary>
        /// Appends a static icon for each egg at its StartLine without checking whether another
        /// entry already sits on that cell.
        /// </summary>
        public void SetOnPosition(IReadOnlyList<TetrisFallingItemData> eggs)
        {
            foreach (var egg in eggs)
            {
                _gameField.DrawableIcons.Add(new IconsInfo
                {
                    Icon = _iconModel.Icon(egg.IconIndex, false, 0),
                    Id = egg.IconIndex,
                    Position = PositionOnReel(egg.Column, egg.StartLine)
                });
            }
        }

        /// <summary>
        /// Resets the prize text to "0" and removes every drawn egg.
        /// </summary>
        public void Clear()
        {
            _goldenEggPrize.TextRenderer.Text = "0";
            _gameField.DrawableIcons.Clear();
        }

        /// <summary>
        /// Multiplier states are posted only for values above 1. A multiplier of 4 posts "default"
        /// here and "hide_default" in TurnOffBurningIndicator.
        /// </summary>
        public void TurnOnBurningIndicator(int multiplier)
        {
            _highlight.PostStateMachineEvent("anim");
            if (multiplier > 1)
            {
                _multiplier.PostStateMachineEvent(GetMultiplierState(multiplier));
            }
        }

        public void TurnOffBurningIndicator(int multiplier)
        {
            if (multiplier > 1)
            {
                _multiplier.PostStateMachineEvent("hide_" + GetMultiplierState(multiplier));
            }
            _highlight.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The null-conditional calls let Dispose run even when Initialize never loaded the two
        /// scenes.
        /// </summary>
        public override void Dispose()
        {
            _loadedIconsSet?.Dispose();
            _soundScene?.Dispose();
        }

        /// <summary>
        /// The flight animation is awaited before the award sound starts. The sound then runs
        /// alongside the meter update and is awaited last.
        /// </summary>
        private async Task FlyGoldenEggToMeterAsync(int position, double newBalance, bool isJackpot)
        {
            await _goldenEggs[position].PostStateMachineEventAsync(GoldenEggFlightStateName);
            var soundTask = _sounds.PostStateMachineEventAsync(isJackpot ? "jackpot_egg_awarded" : "coin_egg_awarded");
            await AddPrizeEggAsync(newBalance);
            await soundTask;
        }

        /// <summary>
        /// Example: icon id 35 maps to color index 2, so burning it in column 1 posts
        /// "type_2_reel_1" to the colored egg node.
        /// </summary>
        private async Task CollectColorEggAsync(int position, int iconId)
        {
            var colorIndex = _iconIdToColorIndexMap[iconId];

            var stateName = string.Format(
                "type_{0}_reel_{1}",
                colorIndex,
                position);

            var soundTask = _sounds.PostStateMachineEventAsync("color_egg_collected");
            await _coloredEggs.PostStateMachineEventAsync(stateName);
            await soundTask;
        }

        private IconsInfo CreateIconInfo(int reel, int line, int iconId, bool animated)
            => new IconsInfo
            {
                Icon = _iconModel.Icon(iconId, animated, 0),
                Id = iconId,
                Position = PositionOnReel(reel, line)
            };

        /// <summary>
        /// Grid to pixel: cell (reel, line) sits at SymbolSize.X * reel, SymbolSize.Y * line, so
        /// cell (2, 3) with a 100 by 80 symbol size is at (200, 240).
        /// </summary>
        private Vector2D PositionOnReel(int reelIndex, int lineIndex)
        {
            return new Vector2D(MachineEnvironment.ReelEngine.ReelConfig.SymbolSize.X * reelIndex,
                MachineEnvironment.ReelEngine.ReelConfig.SymbolSize.Y * lineIndex);
        }

        /// <summary>
        /// The text is set at once, and the returned task follows the meter's "anim" event.
        /// </summary>
        private Task AddPrizeEggAsync(double prize)
        {
            SetPrizeEgg(prize);
            return _goldenEggMeter.PostStateMachineEventAsync("anim");
        }

        /// <summary>
        /// Formats the prize with ToShortenedString and shows "0" when the result is null or empty.
        /// </summary>
        public void SetPrizeEgg(double prize)
        {
            var value = prize.ToShortenedString(3, 1, "#.#", TypeExtensions.RoundingMode.RoundToLower);
            _goldenEggPrize.TextRenderer.Text = string.IsNullOrEmpty(value) ? "0" : value;
        }

        /// <summary>
        /// Swaps the entry to its animated icon, awaits the animation, then removes the entry; each
        /// later entry shifts down one index. The reset to "default" comes a frame after the
        /// removal, and one more frame passes before returning. An egg must exist at the cell,
        /// because a missing one gives index -1.
        /// </summary>
        private async Task AnimateAndRemoveAsync(int column, int reel, int iconId, string eventId)
        {
            var position = ReplaceIconAtPosition(column, reel, true);
            await AnimateIconAsync(iconId, eventId);
            _gameField.DrawableIcons.RemoveAt(position);
            await MachineEnvironment.Game.NextFrameActionPass;

            AnimateIcon(iconId, "default");
            await MachineEnvironment.Game.NextFrameActionPass;
        }

        /// <summary>
        /// The event goes to the first child of the animated icon that the model returns for the
        /// id.
        /// </summary>
        private void AnimateIcon(int iconId, string eventName)
        {
            var icon = _iconModel.Icon(iconId, true, 0);
            icon.Children[0].PostStateMachineEvent(eventName);
        }

        private Task AnimateIconAsync(int iconId, string eventName)
        {
            var icon = _iconModel.Icon(iconId, true, 0);
            return icon.Children[0].PostStateMachineEventAsync(eventName);
        }

        /// <summary>
        /// Returns the index it replaced so the caller can remove that same entry afterwards.
        /// </summary>
        private int ReplaceIconAtPosition(int column, int line, bool animated)
        {
            var index = GetIconIndexOnPosition(column, line);
            ReplaceIconAtIndex(index, animated);
            return index;
        }

        /// <summary>
        /// IconsInfo is rebuilt with the same position and id, and only the icon object changes
        /// between its animated and static forms.
        /// </summary>
        private void ReplaceIconAtIndex(int index, bool animated)
        {
            var icon = _gameField.DrawableIcons[index];
            _gameField.DrawableIcons[index] = new IconsInfo
            {
                Position = icon.Position,
                Id = icon.Id,
                Icon = _iconModel.Icon(icon.Id, animated, 0)
            };
        }

        /// <summary>
        /// Linear search for the first entry within DeltaEqualPositions of the cell's pixel
        /// position; returns -1 when none matches.
        /// </summary>
        private int GetIconIndexOnPosition(int column, int line)
        {
            var position = PositionOnReel(column, line);
            for (var i = 0; i < _gameField.DrawableIcons.Count; i++)
            {
                if (Vector2D.Distance(_gameField.DrawableIcons[i].Position, position) < DeltaEqualPositions)
                    return i;
            }

            return -1;
        }

        private void GetColumnAndReelFromPosition(Vector2D position, out int column, out int line)
        {
            column = (int) System.Math.Round(position.X / MachineEnvironment.ReelEngine.ReelConfig.SymbolSize.X);
            line = (int) System.Math.Round(position.Y / MachineEnvironment.ReelEngine.ReelConfig.SymbolSize.Y);
        }

        /// <summary>
        /// Only 2 and 3 have their own state names, and every other value falls back to "default".
        /// </summary>
        private string GetMultiplierState(int multiplier)
        {
            switch (multiplier)
            {
                case 2:
                    return "double";
                case 3:
                    return "triple";
                default:
                    return "default";
            }
        }
    }
}

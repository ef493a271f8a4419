/*
 * Fills and shows the mini-slot paytable widget for a game zone. Construction takes the last prize
 * of each start-game paytable entry as that entry's multiplier. Initialize must run before any
 * other call: it finds the "paytable" widget in the scene, disables it and stores the bet manager.
 * ShowPaytable moves the widget, switches it to the zone's state, writes the jackpot and writes
 * bet-scaled multipliers into the zone's win boxes. HidePaytable returns the widget to its default
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118DynamicPaytableComponent
    {
        protected readonly IEnumerable<long> _multipliers;

        protected GameFeatureManager _betManager;

        public WidgetNode Paytable { get; private set; }

        private readonly Tuple<int, int>[] _paytableMulitipliersIndexes;

        private ContainerNode _slotScene;

        public Slot118DynamicPaytableComponent(StartGameResponse startGame, Tuple<int, int>[] paytableMulitipliersIndexes)
        {
            _multipliers = startGame.Paytable.Select(x => x.Value.Prizes.Last()).ToList();
            _paytableMulitipliersIndexes = paytableMulitipliersIndexes;
        }

        public void Initialize(ContainerNode slotScene, GameFeatureManager betManager)
        {
            _slotScene = slotScene;
            _betManager = betManager;
            Paytable = _slotScene.BfSearch<WidgetNode>("paytable");
            Paytable.Disabled = true;
        }

        public void ShowPaytable(int gameZone, long jackpotValue, Vector2D position)
        {
            Paytable.TransformModel.Position = position;
            Paytable.PostStateMachineEvent($"pay{gameZone}");
            SetJackpotValue(jackpotValue);
            // gameZone is 1-based here. The tuple gives an inclusive range of multiplier indexes;
            // for example, (4, 7) fills boxes minislot_win_0 to minislot_win_3 with multipliers 4
            // to 7.
            var indexes = _paytableMulitipliersIndexes[gameZone - 1];
            for (int i = indexes.Item1; i <= indexes.Item2; i++)
            {
                SetMinBoxText(i, indexes.Item1);
            }
        }

        protected virtual void SetMinBoxText(int index, int item)
        {
            var textBox = Paytable.FindById<AbstractTextRendererNode>($"minislot_win_{index - item}");
            // Multiplies by the bet manager's current feature value, so the shown wins follow the
            // bet.
            var minMultiplier = _multipliers.ElementAt(index) * _betManager.FeatureValue;
            textBox.TextRenderer.Text = minMultiplier.ToCommaSeparatedString();
        }

        public void SetJackpotValue(long jackpotValue) => Paytable.BfSearch<AbstractTextRendererNode>("jackpot_minislot_win").TextRenderer.Text = jackpotValue.ToCommaSeparatedString();

        public void HidePaytable() => Paytable.PostStateMachineEvent("default");
    }
}

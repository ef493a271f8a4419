/*
 * Plays the win multiplier popup when the current response carries a multiplier. ShowFeature
 * returns a sequence that shows the popup, flashes five random tease values from a fixed list,
 * plays the real multiplier with its win animation, and then hides the popup. With no multiplier
 * it returns an empty action instead. Scene nodes are looked up on first use, and values of 20 or
 * more use the gold animation states while lower values use silver.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot231.DataProvider;

namespace TelmeRia.Slot.Slot.Slot231.Features
{
    public class Slot231RandomMultiplier : ISlot231RandomFeatureProcessor
    {
        #region Constants

        /// <summary>
        /// Values at or above this pick the "gold" states, and those below pick "silver".
        /// </summary>
        private const int HighMultiplierThreshold = 20;
        /// <summary>
        /// Number of random values flashed before the real multiplier.
        /// </summary>
        private const int TeaseTimes = 5;

        #endregion

        #region Fields

        private readonly ISlot231ResponseProvider _responseProvider;
        private readonly ContainerNode _root;
        private readonly Random _random = new Random();
        /// <summary>
        /// Pool of values used only for the tease; the real multiplier is taken from the response.
        /// </summary>
        private readonly IReadOnlyList<int> _multipliers = new List<int>() { 3, 5, 7, 10, 20, 50 };
        private AbstractNode _multiplierPopup;
        private ControlNode _multipliersHolder;
        private List<AbstractTextRendererNode> _multiplierTexts;

        #endregion

        #region .ctor

        public Slot231RandomMultiplier(ContainerNode root, ISlot231ResponseProvider responseProvider)
        {
            _root = root;
            _responseProvider = responseProvider;
        }

        #endregion

        #region API

        public AbstractIntervalAction ShowFeature()
        {
            if (_responseProvider.Current.IsMultiplier)
            {
                // Node lookup waits until a multiplier is actually shown.
                InsureInitialized();
                var actions = new List<AbstractIntervalAction> { new FuncIntervalAction(() => _multiplierPopup.PostStateMachineEvent("show")) };
                actions.AddRange(Tease());
                // The real value comes after the tease steps, so it is the last one the player
                // sees before the popup hides.
                actions.Add(ShowWinMultiplier(_responseProvider.Current.Multiplier));
                actions.Add(new FuncIntervalAction(() => _multiplierPopup.PostStateMachineEvent("hide")));
                return new SequenceInterval(actions);
            }
            return new EmptyIntervalAction(0);
        }

        #endregion

        #region Methods

        private AbstractIntervalAction ShowMultiplier(int value)
        {
            return ShowMultiplier(value, GetState(value));
        }

        private AbstractIntervalAction ShowWinMultiplier(int value)
        {
            // Example: 50 plays "gold_win", and 7 plays "silver_win".
            return ShowMultiplier(value, $"{GetState(value)}_win");
        }

        private AbstractIntervalAction ShowMultiplier(int value, string state)
        {
            // Writes the value into both text nodes, plays the state animation, then returns the
            // holder to "empty".
            return new SequenceInterval(
                new FuncIntervalAction(() => SetMultipliersValue(value)),
                _multipliersHolder.GetAnimation(state),
                _multipliersHolder.GetAnimation("empty"));
        }

        private string GetState(int value)
        {
            if (value >= HighMultiplierThreshold)
            {
                return "gold";
            }
            return "silver";
        }

        private void InsureInitialized()
        {
            // After the first call both fields are set, so the lookup runs only once per instance.
            if (_multiplierPopup == null && _multiplierTexts == null)
            {
                _multiplierPopup = _root.FindById<AbstractNode>("multi_popup");
                _multipliersHolder = _root.FindById<ControlNode>("multi");
                _multiplierTexts = new List<AbstractTextRendererNode>();
                _multiplierTexts.Add(_root.FindById<AbstractTextRendererNode>("multi_txt_low"));
                _multiplierTexts.Add(_root.FindById<AbstractTextRendererNode>("multi_txt_high"));
            }
        }

        private void SetMultipliersValue(int multiplier)
        {
            foreach (var text in _multiplierTexts)
            {
                // Example: a multiplier of 7 shows "x7" in both the low and high text nodes.
                text.TextRenderer.Text = $"x{multiplier}";
            }
        }

        private List<AbstractIntervalAction> Tease()
        {
            var actions = new List<AbstractIntervalAction>();
            // Starting at -1 means the first pick is never shifted.
            var prev = -1;
            for (var i = 0; i < TeaseTimes; i++)
            {
                var index = _random.Next(_multipliers.Count);
                if (index == prev)
                {
                    // Only back-to-back repeats are avoided. Example: index 5 drawn twice in a row
                    // becomes (5 + 1) % 6 = 0, which shows 3. Non-adjacent repeats can still
                    // happen.
                    index = (index + 1) % _multipliers.Count;
                }
                actions.Add(ShowMultiplier(_multipliers[index]));
                prev = index;
            }
            return actions;
        }

        #endregion
    }
}

/*
 * Tracks the bonus boosts reported by the latest spin response and picks a random dimmed state
 * name from the boosts not yet active. Entering either the InitGame or the Stop state rebuilds
 * ActiveBoosts from the response's BONUS_BOOST_FEATURE values, and AddBoost appends to that list
 * until the next rebuild. GetDimmedState compares the active list with four fixed boost ids built
 * by Slot166BoostsHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Components;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot166.Progress
{
    public class Slot166BoostComponent : SlotComponent
    {
        /// <summary>
        /// Null until the first InitGame or Stop entry; AddBoost and GetDimmedState need it to be
        /// set.
        /// </summary>
        public IList<BonusBoostItem> ActiveBoosts { get; private set; }
        private IList<string> _possibleBoosts;

        public Slot166BoostComponent()
        {
            InitializeBoosts();
        }

        private void InitializeBoosts()
        {
            _possibleBoosts = new List<string>
            {
                Slot166BoostsHelper.GetBoostId("WHEEL", 1d),
                Slot166BoostsHelper.GetBoostId("WHEEL", 2d),
                Slot166BoostsHelper.GetBoostId("COINS", 1d),
                Slot166BoostsHelper.GetBoostId("STARS", 1d)
            };
        }

        public override void Subscribe()
        {
            base.Subscribe();

            GameStateMachine.InitGame.ParamedEntered += InitGameParamedEntered;
            // Stop reuses the init handler, so every stop replaces the list instead of merging
            // into it.
            GameStateMachine.Stop.ParamedEntered += InitGameParamedEntered;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntered -= InitGameParamedEntered;
                GameStateMachine.Stop.ParamedEntered -= InitGameParamedEntered;
            }

            base.Unsubscribe();
        }

        private void InitGameParamedEntered(SpinResponse current, SpinResponse previous)
        {
            SetBoosts(current);
        }

        private void SetBoosts(SpinResponse current)
        {
            var values = current?.Features?.FirstOrDefault(item => item.TriggerType == "BONUS_BOOST_FEATURE")?.Values;

            // A missing response, feature or Values gives an empty list, Cast throws
            // InvalidCastException for any value that is not a BonusBoostItem, and each item is
            // rebuilt as a new instance.
            ActiveBoosts = (values ?? new List<object>()).Cast<BonusBoostItem>()
                .Select(item => new BonusBoostItem(item.BoostType, item.BoostValue)).ToList();
        }

        public void AddBoost(BonusBoostItem boost)
        {
            ActiveBoosts.Add(boost);
        }

        public string GetDimmedState()
        {
            var activeIds = ActiveBoosts
                .Select(item => Slot166BoostsHelper.GetBoostId(item.BoostType, item.BoostValue));
            // Except also drops duplicates; when all four ids are active, the fallback uses the
            // full list so the random index stays in range. Example: active WHEEL 1 and COINS 1
            // leave the WHEEL 2 and STARS 1 ids to choose from.
            var items = _possibleBoosts.Except(activeIds).ToArray();
            if (items.Length == 0)
            {
                items = _possibleBoosts.ToArray();
            }

            var random = new Random();

            return $"dimmed_{items[random.Next(0, items.Length)]}";
        }
    }
}

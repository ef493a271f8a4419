/*
 * Builds tower set-up data from a progressive state: the id, the current level index, and
 * running-total multipliers taken from the checkpoints.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot159.Towers
{
    public class Slot159TowerInitData : Slot159BaseTowerData
    {
        public int Id { get; }

        public IList<double> Multipliers { get; }

        public Slot159TowerInitData(ProgressiveState state) : base(state)
        {
            Id = state.id;
            Multipliers = GetMultipliers(state);
        }

        private IList<double> GetMultipliers(ProgressiveState state)
        {
            IList<double> multipliers = new List<double>();
            double maxMultiplier = 0;

            // Checkpoints with empty values are skipped, and every remaining multiplier is added
            // to the previous total. For example, the values "", "2", "3" give [2, 5].
            foreach (ProgressiveCheckpoint checkpoint in state.checkpoints)
            {
                if (string.IsNullOrEmpty(checkpoint.value))
                {
                    continue;
                }

                double multiplier = checkpoint.ValueAsDouble();
                maxMultiplier += multiplier;

                multipliers.Add(maxMultiplier);
            }

            return multipliers;
        }
    }
}

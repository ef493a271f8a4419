/*
 * Identifies a progressive bonus by machine id plus bonus id. Two instances are equal when both
 * ids match, and the hash is built from the same pair so equal values hash alike.
 */
using System;

namespace Slots.Common.Machines
{
    public class ProgressiveBonus : IEquatable<ProgressiveBonus>
    {
        private readonly int _machineId;

        public int BonusId { get; }

        public ProgressiveBonus(int machineId, int bonusId)
        {
            _machineId = machineId;
            BonusId = bonusId;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return obj is ProgressiveBonus bonus 
                   && Equals(bonus);
        }

        public bool Equals(ProgressiveBonus other)
        {
            return other != null && _machineId == other._machineId && BonusId == other.BonusId;
        }

        public override int GetHashCode()
        {
            // Hashes the concatenated digits. For example, machine 12 with bonus 3 gives "123",
            // and so does machine 1 with bonus 23. Such pairs share a hash but still compare
            // unequal.
            return (_machineId.ToString() + BonusId).GetHashCode();
        }
    }
}

/*
 * Event data with an initial value and a list of BonusCheatData choices, both fixed at
 * construction.
 */
using System.Collections.Generic;

namespace Slots.Common.Slot.Dev
{
    public class BonusProcessCheatEvent
    {
        public int InitValue { get; }
        
        public IList<BonusCheatData> Choices { get; }

        public BonusProcessCheatEvent(int initValue, IList<BonusCheatData> choices)
        {
            InitValue = initValue;
            Choices = choices;
        }
    }
}

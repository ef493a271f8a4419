/*
 * Event payloads for this slot. QuestChanged carries the index of the changed quest, and the
 * jackpot component listens for it.
 */
namespace TelmeRia.Slot.Slot.Slot223
{
    public class Slot223Events
    {
        public class QuestChanged
        {
            #region Fields
            
            public readonly int QuestIndex;

            #endregion

            #region .ctor

            public QuestChanged(int questIndex)
            {
                QuestIndex = questIndex;
            }

            #endregion
        }
    }
}

using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot179.MonsterBook
{
    /// <summary>One dragon of a monster book page: its progress (cards fed of the cards it needs), its feed price and its animations.</summary>
    internal class Slot179DragonInfo
    {
        public int Id { get; set; }
        public int ProgressSize { get; set; }
        public int CurrentProgress { get; set; }
        public int FeedPrice { get; set; }

        public AbstractIntervalAction ShowAnimation { get; set; }
        public AbstractIntervalAction IdleAnimation { get; set; }
        public AbstractIntervalAction FeedAnimation { get; set; }
        public AbstractIntervalAction GrowAnimation { get; set; }

        public bool IsCompleted => CurrentProgress >= ProgressSize;

        public void IncreaseProgress()
        {
            if (!IsCompleted)
            {
                CurrentProgress++;
            }
        }
    }
}

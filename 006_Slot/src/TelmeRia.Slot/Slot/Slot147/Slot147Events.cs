namespace TelmeRia.Slot.Slot.Slot147
{
    public class Slot147Events
    {
        /// <summary>The good fortune feature has started.</summary>
        public class GoodFortuneStart
        {
        }

        /// <summary>The good fortune feature has ended.</summary>
        public class GoodFortuneEnd
        {
        }
    }
}

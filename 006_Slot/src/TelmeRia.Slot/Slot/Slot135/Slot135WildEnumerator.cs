using TelmeRia.Core.Icons;

namespace TelmeRia.Slot.Slot.Slot135
{
    /// <summary>
    /// Определяет иконку с какой позиции будет начинаться анимация в диспетчере иконок-масок для wild-а.
    /// </summary>
    internal class Slot135WildEnumerator : BaseWildEnumerator
    {
        /// <param name="wildSize">
        /// Количество ячеек занимаемое wild-ом при анимации. 0 - анимации на квадратной ячейки.
        /// </param>
        public Slot135WildEnumerator(int wildSize)
            : base(wildSize)
        {
        }

        public override int GetIconPosition(int lineIndex, int wildCount)
        {
            return 1;
        }
    }
}

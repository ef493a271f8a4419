using TelmeRia.Core.ReelNetAPI;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot326.Sticky
{
    public interface ISlot326StickyIconsController
    {
        Task CollectChipValuesAsync(CancellationToken token);

        /// <summary>
        /// Sticks icons and jp panel.
        /// </summary>
        void ShowStickyIcons(bool isFullBoard);

        /// <summary>
        /// Shows values based on thier values.
        /// </summary>
        void RestoreStickyIcons();

        /// <summary>
        /// Removes all icons.
        /// </summary>
        void UnstickIcons();

        /// <summary>
        /// Checks if screen is full board.
        /// </summary>
        bool IsFullBoard(SpinResponse response);

        /// <summary>
        /// Initializes sticky icons.
        /// </summary>
        void Initialize();
    }
}

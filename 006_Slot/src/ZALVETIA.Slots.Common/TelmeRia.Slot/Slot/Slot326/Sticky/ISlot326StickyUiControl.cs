using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot326.Sticky
{
    /// <summary>
    /// Controls Sticky icons.
    /// </summary>
    public interface ISlot326StickyUiControl
    {
        /// <summary>
        /// Sets icon to the sticky position
        /// </summary>
        void SetStickyIcon(int position, double value, bool animated, int jackpotId, bool updated);

        /// <summary>
        /// Sets all sticky icons to default.
        /// </summary>
        void ResetAll();

        /// <summary>
        /// Gets item in the sticky board by the position.
        /// <para>Position indexing is the same as visual one.</para>
        /// </summary>
        ContainerNode GetItem(int position);
        
        /// <summary>
        /// Actual sticky icon creation.
        /// </summary>
        void Initialize();
    }
}

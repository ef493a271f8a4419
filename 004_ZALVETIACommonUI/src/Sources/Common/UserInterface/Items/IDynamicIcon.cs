using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UserInterface.Lobby.Items
{
    public interface IDynamicIcon
    {
        /// <summary>
        /// Sets the new icon of current item by SlotId
        /// </summary>
        void SetIcon(AbstractNode icon, bool isNew);

        /// <summary>
        /// Gets SlotId of the current item
        /// </summary>
        int SlotId { get; }
        
        bool IsFeatured { get; }
    }
}

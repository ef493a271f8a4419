/*
 * A chest popup that exposes its root scene node and a call to animate the chest.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup
{
    public interface IChestPopup
    {
        AbstractNode Scene { get; }
        void AnimateChest();
    }
}

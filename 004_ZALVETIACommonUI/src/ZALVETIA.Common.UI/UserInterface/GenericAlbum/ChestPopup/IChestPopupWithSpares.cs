/*
 * The spares part of a chest popup: holders for the spares animation and balance text, four
 * animation steps and a star balance setter.
 */
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ChestPopup
{
    public interface IChestPopupWithSpares
    {
        ContainerNode SparesAnimationHolder { get; }
        BitmapTextNode SparesBalanceText { get; }

        void SparesAnimationShow();
        void SparesAnimationPhoenix();
        void SparesAnimationMiddle();
        void SparesAnimationRight();

        void SetStarBalance(int starBalance);
    }
}

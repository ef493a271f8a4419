/*
 * A carousel button: its ButtonNode plus a state switch that takes a CarouselButtonState.
 */
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.CenterCarousel
{
    public interface IUserCenterCarouselButton
    {
        ButtonNode Button { get; }
        void ChangeState(CarouselButtonState state);
    }
}

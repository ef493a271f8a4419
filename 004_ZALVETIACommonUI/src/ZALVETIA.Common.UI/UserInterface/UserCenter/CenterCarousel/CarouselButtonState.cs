/*
 * Six carousel button states. Loading is 0, so a state that was never set reads as Loading.
 */
namespace ZALVETIA.Common.UI.UserInterface.UserCenter.CenterCarousel
{
    public enum CarouselButtonState
    {
        Loading,
        Ready,
        InfoText,
        Timer,
        ExtraState,
        Maintenance
    }
}

/*
 * Direction of a carousel transition: Left, which is 0 and the default, or Right.
 */
namespace ZALVETIA.Common.UI.UserInterface.UserCenter.CenterCarousel
{
    public enum CarouselTransitionDirection
    {
        Left,
        Right
    }
}

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.CenterCarousel
{
    /// <summary>
    /// An icon of the user center's carousel (legacy bonus, boost wheel, hatching gifts...).
    /// </summary>
    public interface IUserCenterCarouselIcon
    {
    }
}

/*
 * Sets the VIP news-feed logo's greeting and sprite, and switches it between default, image and
 * animation states.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.VipCenter
{
    public interface IVipCenterNewsFeedLogo
    {
        void SetNewsFeedLogoGreeting(string greeting);

        void SetNewsFeedLogo(SpriteNode logo);

        void SetNewsFeedLogoDefaultState();

        void SetNewsFeedLogoImageState();

        void SetNewsFeedLogoAnimState();
    }
}

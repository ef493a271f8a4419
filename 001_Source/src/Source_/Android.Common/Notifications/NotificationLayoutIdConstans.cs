/*
 * Names of the custom notification layout resources and their view ids, plus the largest banner
 * width and height, 600 by 400.
 */
namespace BrivaRix.Android.Common.Notifications
{
    internal class NotificationLayoutIdConstans
    {
        public const string CustomNotificationLayout = "custom_notification";
        public const string CustomNotificationLayoutBig = "custom_notification_big";
        public const string TitleViewId = "title";
        public const string AppIconViewId = "app_icon";
        public const string MessageViewId = "message";
        public const string BackgroundViewId = "background";
        public const int MaxWidthBanner = 600;
        public const int MaxHeightBanner = 400;
    }
}

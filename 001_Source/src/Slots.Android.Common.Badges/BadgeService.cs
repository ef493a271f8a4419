/*
 * Keeps one process-wide service that records the last badge count. It broadcasts the count to the
 * launchers that listen for the badge-update action, and adds the app's package name so the
 * launcher knows which icon to change.
 */
using Android.Content;

namespace Slots.Android.Common.Badges
{
    /// <summary>
    /// The launcher icon's badge (the count of unseen notifications), set through the launchers' badge broadcast.
    /// </summary>
    public class BadgeService
    {
        private const string BadgeCountUpdateAction = "android.intent.action.BADGE_COUNT_UPDATE";

        private static BadgeService _instance;
        private readonly Context _context;

        private BadgeService(Context context)
        {
            _context = context;
        }

        public int BadgeCount { get; private set; }

        public static BadgeService GetInstance(Context context)
        {
            // The first caller's context fixes the instance; its application context is preferred,
            // and contexts passed later are ignored.
            return _instance ?? (_instance = new BadgeService(context.ApplicationContext ?? context));
        }

        public void ResetBadgeCount()
        {
            SetBadgeCount(0);
        }

        private void SetBadgeCount(int count)
        {
            BadgeCount = count;

            var intent = new Intent(BadgeCountUpdateAction)
                .PutExtra("badge_count", count)
                .PutExtra("badge_count_package_name", _context.PackageName);

            _context.SendBroadcast(intent);
        }
    }
}

namespace Slots.Common.Facebook
{
    public static class UserTrackingTriggerType
    {
        /// <summary>
        /// For login flow: mobile app
        /// </summary>
        public const string Login = "login";

        /// <summary>
        /// For activate app: web and mobile app
        /// </summary>
        public const string Fb = "FB";
    }
}

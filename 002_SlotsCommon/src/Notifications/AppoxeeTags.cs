/*
 * Paired string tag constants, each with a negated counterpart, for connection and payment state.
 */
namespace Slots.Common.Notifications
{
    public static class AppoxeeTags
    {
        public const string FbConnected = "fb_connected";
        public const string NotFbConnected = "not_fb_connected";
        public const string Paid = "paid";
        public const string NotPaid = "not_paid";
    }
}

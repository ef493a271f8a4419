/*
 * Sender kinds with explicit values 2 and 5; 0 and the values between are unnamed.
 */
#pragma warning disable

namespace Slots.Common.API.Model.Coupons
{
    public enum SenderSnType
    {
        ViaSocialNetwork = 2,
        ViaInternalSocialService = 5
    }
}

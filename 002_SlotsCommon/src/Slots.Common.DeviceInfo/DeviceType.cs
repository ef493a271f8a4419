/*
 * Device form factors; Mobile is 0 and therefore the default.
 */
namespace Slots.Common.DeviceInfo
{
    public enum DeviceType
    {
        Mobile,
        Tablet,
        Desktop
    }
}

/*
 * Two load outcomes, numbered explicitly: Success as 0 and Failed as 1.
 */
namespace TelmeRia.Shared.SharedSlot.Sdk
{
    public enum SharedSlotLoadResult
    {
        Success = 0,
        Failed = 1,
    }
}

/*
 * Two read-only bool flags: whether the feature is enabled, and whether to open on idle.
 */
namespace TelmeRia.Shared.Slot.Book
{
    public interface IBookFeatureEnablingDataProvider
    {
        bool IsFeatureEnabled { get; }

        bool IsBookShouldBeOpenedOnSlotIdleEntered { get; }
    }
}

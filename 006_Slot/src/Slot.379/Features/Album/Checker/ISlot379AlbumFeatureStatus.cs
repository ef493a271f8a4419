/*
 * Reports through a read-only flag whether the album feature is enabled.
 */
namespace TelmeRia.Slot.Slot.Slot379.Features.Album.Checker
{
    public interface ISlot379AlbumFeatureStatus
    {
        bool IsFeatureEnabled { get; }
    }
}

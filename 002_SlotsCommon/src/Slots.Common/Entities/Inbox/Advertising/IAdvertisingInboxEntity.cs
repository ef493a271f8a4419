/*
 * Advertising inbox item with a settable placement and a settable video-availability flag.
 */
namespace Slots.Common.Entities.Inbox.Advertising
{
    public interface IAdvertisingInboxEntity : IInboxEntity
    {
        string Placement { get; set; }
        bool CanShowVideo { get; set; }
    }
}

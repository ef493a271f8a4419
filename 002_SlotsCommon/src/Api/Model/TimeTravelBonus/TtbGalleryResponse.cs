/*
 * Gallery groups, each with an id and an array of events carrying id, title, date string, status,
 * byte rarity level and description.
 */
namespace Slots.Common.API.Model.TimeTravelBonus
{
    public class GalleryGroupDto
    {
        public int groupId;
        public GalleryEvent[] galleryEvents;
    }
    
    public class GalleryEvent
    {
        public int eventId;
        public string title;
        public string eventDate;
        public TtbEventStatus eventStatus;
        public byte rarityLevel;
        public string description;
    }
}

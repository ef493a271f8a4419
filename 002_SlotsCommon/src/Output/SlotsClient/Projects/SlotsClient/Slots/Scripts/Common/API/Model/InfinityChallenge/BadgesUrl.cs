/*
 * Holds three badge image URLs in default, medium and large variants.
 */
namespace Slots.Common.API.Model.InfinityChallenge
{
    public class BadgesUrl
    {
        public string BadgeUrl { get; set; }
        
        public string BadgeUrlMedium { get; set; }

        public string BadgeUrlLarge { get; set; }
    }
}

/*
 * Names relationship sources. Numbering starts at 2, so the default 0 matches no member.
 */
namespace Slots.Common.API.Model.TelraniaSocialNetwork
{
    public enum RelationshipSourceType
    {
        ViaInternalSocialService = 2,
        ViaSocialNetwork = 3
    }
}

namespace Slots.Common.API.Model.PlaytikaSocialNetwork
{
    public enum RelationshipSourceType
    {
        ViaInternalSocialService = 2,
        ViaSocialNetwork = 3
    }
}

namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// The rewards that the player received from the pet club (PetApiV2: reward).
    /// </summary>
    public class PetClaimedRewardsResponse
    {
    }
}

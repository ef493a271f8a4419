namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// What a collected pet club reward gave (PetApiV2: reward).
    /// </summary>
    public class PetClubCollectRewardResponse
    {
    }
}

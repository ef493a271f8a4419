namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// What a collected pet club reward gave (PetApi: reward/{guid}).
    /// </summary>
    public class PetCollectedRewardInfo
    {
    }
}

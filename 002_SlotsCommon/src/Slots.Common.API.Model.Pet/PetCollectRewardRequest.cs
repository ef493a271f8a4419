namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// The reward to collect (PetApiV2: reward).
    /// </summary>
    public class PetCollectRewardRequest
    {
        public string uuid;
    }
}

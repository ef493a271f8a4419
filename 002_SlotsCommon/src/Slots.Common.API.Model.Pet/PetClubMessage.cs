namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// The pet club's answer to a treat points reward (the reward result type of SkuId.TreatPoints).
    /// </summary>
    public class PetClubMessage
    {
    }
}

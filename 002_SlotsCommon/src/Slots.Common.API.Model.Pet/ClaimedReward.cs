namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// A reward that the player received from the pet club (PetApi: reward).
    /// </summary>
    public class ClaimedReward
    {
    }
}

namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// The pet club's belly bonus: available or collected (PetApi: bonus/belly).
    /// </summary>
    public class PetClubBonusResponse
    {
    }
}

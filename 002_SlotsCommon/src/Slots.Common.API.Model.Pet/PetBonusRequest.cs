namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// The type of the pet club bonus asked for (PetApi: bonus/belly).
    /// </summary>
    public class PetBonusRequest
    {
        public string type;
    }
}

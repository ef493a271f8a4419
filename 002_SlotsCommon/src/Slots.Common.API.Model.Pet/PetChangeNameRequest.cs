namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// The pet's new name (PetApi: club/pet/name).
    /// </summary>
    public class PetChangeNameRequest
    {
        public string name;
    }
}

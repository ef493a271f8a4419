namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// An accessory that the pet wears (PetAccessoriesApi: accessory/active).
    /// </summary>
    public class AccessoryResponse
    {
    }
}

namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// A set of pet accessories with its items (PetAccessoriesApi: accessory/all).
    /// </summary>
    public class PetAccessorySetInfo
    {
    }
}

namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// A change of a pet accessory's equipped state (PetAccessoriesApi: accessory).
    /// </summary>
    public class AccessoryEquippedModel
    {
    }
}

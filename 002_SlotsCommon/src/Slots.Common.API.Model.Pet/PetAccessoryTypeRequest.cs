namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// The pet feature whose accessories are asked for (PetAccessoriesApi).
    /// </summary>
    public class PetAccessoryTypeRequest
    {
        public string featureId;
    }
}

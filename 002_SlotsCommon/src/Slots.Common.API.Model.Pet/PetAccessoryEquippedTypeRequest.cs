using System.Collections.Generic;

namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// The accessories whose equipped state changes (PetAccessoriesApi: accessory).
    /// </summary>
    public class PetAccessoryEquippedTypeRequest
    {
        public List<AccessoryEquippedModel> changes;
    }
}

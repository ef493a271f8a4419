/*
 * Declares accessory calls scoped to a pet type string: reading its accessories, setting the
 * equipped ones, and listing all accessory sets.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Pet;

namespace Slots.Common.API.Abstract
{
    public interface IPetAccessoriesApi
    {
        Task<List<AccessoryResponse>> GetPetAccessories(string petType);
        
        Task SetActiveAccessories(string petType, IList<AccessoryEquippedModel> accessories);
        
        Task<IList<PetAccessorySetInfo>> GetAllAccessories(string petType);
    }
}

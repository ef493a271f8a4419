/*
 * Wraps the pet accessory endpoints of the PetAccessory server as async calls that hand each
 * request to the session-checking conveyor. The two read addresses are built once in the
 * constructor and reused. The equip address is rebuilt on every call because its query string
 * carries the pet type. Each call serializes its body with JsonConvert and sends it as
 * application/json.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Pet;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class PetAccessoriesApi : ApiBaseWithSessionCheck, IPetAccessoriesApi
    {
        /// <summary>
        /// Query parameter name that SetActiveAccessories appends to the equip path.
        /// </summary>
        const string FeatureId = "featureId";

        const string RelativeAddressPetAccessory = "accessory/active";
        const string RelativeAddressPetAccessoryEquipped = "accessory";
        const string RelativeAddressAccessoryAll = "accessory/all";

        private readonly RpcAddress _getPetAccessoriesAddress;
        private readonly RpcAddress _getAllAccessoriesAddress;

        /// <summary>
        /// Both read addresses are created here as GET addresses, so each read call reuses them
        /// instead of building a new one.
        /// </summary>
        public PetAccessoriesApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.PetAccessory)) {
            _getPetAccessoriesAddress = CreateAddressGet(RelativeAddressPetAccessory);
            _getAllAccessoriesAddress = CreateAddressGet(RelativeAddressAccessoryAll);
        }

        /// <summary>
        /// The pet type goes in the featureId field of a JSON body, even though the address is a
        /// GET address.
        /// </summary>
        public Task<List<AccessoryResponse>> GetPetAccessories(string petType) {
            return RequestConveyor.MakeRequestAsync<List<AccessoryResponse>>(_getPetAccessoriesAddress, () => new PetAccessoryTypeRequest {featureId = petType}, JsonConvert.SerializeObject, contentType: "application/json");
        }

        public Task SetActiveAccessories(string petType, IList<AccessoryEquippedModel> accessories) {
            // The pet type is concatenated straight into the path, so petType "cat" gives
            // "accessory?featureId=cat" on a POST address.
            var address = CreateAddressPost(RelativeAddressPetAccessoryEquipped + "?" + FeatureId + "=" + petType);
            // The accessories are copied into a new list for the changes field. A null list makes
            // the List constructor throw when the body factory runs.
            return RequestConveyor.MakeRequestAsync<object>(address, () => new PetAccessoryEquippedTypeRequest {changes = new List<AccessoryEquippedModel>(accessories)}, JsonConvert.SerializeObject, contentType: "application/json");
        }

        public Task<IList<PetAccessorySetInfo>> GetAllAccessories(string petType) {
            return RequestConveyor.MakeRequestAsync<IList<PetAccessorySetInfo>>(_getAllAccessoriesAddress, () => new PetAccessoryTypeRequest {featureId = petType}, JsonConvert.SerializeObject, contentType: "application/json");
        }
    }
}

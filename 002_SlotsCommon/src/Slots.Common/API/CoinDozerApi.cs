/*
 * Wraps the coin dozer server calls. The config fetch goes through the session-checked request
 * conveyor, while chip drops and bumper activation go through the protobuf request manager. Both
 * protobuf calls send a JSON-serialized body and decode a ChipsMovementsInfoProto reply. A shared
 * mapper turns that reply into the same CoinDozerDropChipResponse type. Every address is built
 * once in the constructor and reused on each call.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.CoinDozer;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using ZALVETIA.Common.Protobuf.CoinDozer;

namespace Slots.Common.API
{
    /// <inheritdoc cref="ICoinDozerApi" />
    public class CoinDozerApi : ApiBaseWithSessionCheck, ICoinDozerApi
    {
        private const string GetConfigsMethod = "info";
        
        private const string PostDropChipsMethod = "chip";

        private const string PostActiveBumpersMethod = "activate-boost";
        
        private readonly RpcAddress _getAllConfigsAddress;
        
        private readonly ProtobufRpcAddress _postActiveBumpersAddress;
        
        private readonly ProtobufRpcAddress _postDropChipsAddress;

        private readonly IProtobufApiRequestManager _protobufApiRequestManager;

        /// <summary>
        /// Instantiate <see cref="CoinDozerApi"/> using RequestConveyor and protobuf request manager
        /// </summary>
        /// <param name="requestConveyor">Instance of <see cref="IRequestConveyorWithSessionCheck"/> to make API requests</param>
        /// <param name="protobufApiRequestManager">Instance of <see cref="IProtobufApiRequestManager"/> to make protobuf API requests</param>
        public CoinDozerApi(IRequestConveyorWithSessionCheck requestConveyor, IProtobufApiRequestManager protobufApiRequestManager) : base(
            requestConveyor,
            new EmptyServerCommunicator(ServerType.CoinDozer)
        )
        {
            _getAllConfigsAddress = CreateAddressGet(GetConfigsMethod);
            _protobufApiRequestManager = protobufApiRequestManager;
            // ServerCommunicator is already set by the base constructor call above, so both POST
            // addresses share the coin dozer server type with the GET address built just before.
            _postDropChipsAddress = new ProtobufRpcAddress(ServerCommunicator, PostDropChipsMethod, RequestPlacement.Url, HttpMethod.Post);
            _postActiveBumpersAddress = new ProtobufRpcAddress(ServerCommunicator, PostActiveBumpersMethod, RequestPlacement.Url, HttpMethod.Post);
        }
        
        public Task<CoinDozerConfigResponse> GetAllConfigsAsync()
        {
            return RequestConveyor.MakeRequestAsync<CoinDozerConfigResponse>(_getAllConfigsAddress, () => new { });
        }

        public async Task<CoinDozerDropChipResponse> PostDropChipsAsync(string[] dropChipPositions)
        {
            // The positions array goes into the body exactly as given. A null or empty array is
            // not checked here and is sent to the server unchanged.
            var request = new CoinDozerDropCoinsRequest
            {
                dropChipPositions = dropChipPositions
            };
            // The body is serialized with JsonConvert.SerializeObject and sent with a JSON content
            // type. Only the reply is read as a protobuf message.
            ChipsMovementsInfoProto proto = await _protobufApiRequestManager.ExecuteRequest<ChipsMovementsInfoProto>(
                _postDropChipsAddress, 
                request,
                JsonConvert.SerializeObject,
                "application/json");
            // A null proto gives a null result without reaching the mapper, so callers must check
            // for null.
            return proto == null ? null : CoinDozerProtoMapper.MapFromCoinDozerDropChipProtoResponse(proto);
        }

        public async Task<CoinDozerDropChipResponse> PostActiveBumpersAsync()
        {
            // This takes the same route as chip drops, but the empty anonymous object serializes
            // to an empty JSON object for the body.
            ChipsMovementsInfoProto proto = await _protobufApiRequestManager.ExecuteRequest<ChipsMovementsInfoProto>(
                _postActiveBumpersAddress,
                new {},
                JsonConvert.SerializeObject,
                "application/json");
            return proto == null ? null : CoinDozerProtoMapper.MapFromCoinDozerDropChipProtoResponse(proto);          
        }
    }
}

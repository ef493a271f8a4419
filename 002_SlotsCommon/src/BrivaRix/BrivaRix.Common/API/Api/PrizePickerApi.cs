/*
 * Client calls for a prize-picking game, plus a JSON stream serializer. PrizePickerApi builds its
 * three server addresses once in the constructor and sends every call through the inherited
 * session-checked request conveyor. All three calls resolve to the same pool-rewards response
 * type. JsonObjectSerializer reads or writes one value as JSON over a caller's stream, using
 * Newtonsoft.Json default settings.
 */
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.PrizeGame;
using Slots.Common.Network;
using System.Threading.Tasks;
using Core.Http;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.RequestConveyor;

namespace Slots.Common.API.Api
{
    public class PrizePickerApi : ApiBaseWithSessionCheck, IPrizePickerApi
    {
        private readonly RpcAddress _getPrizePickerAddress;
        private readonly RpcAddress _pickPrizeAddress;
        private readonly RpcAddress _collectPrizeAddress;

        /// <summary>
        /// Addresses are built once here and reused by every call. The state query is a GET, while
        /// pick and collect are POSTs that carry a query string.
        /// </summary>
        public PrizePickerApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.PrizePicker))
        {
            _getPrizePickerAddress = CreateAddressGet("userstate");
            _pickPrizeAddress = CreateAddressPostWithQueryString("pick");
            _collectPrizeAddress = CreateAddressPostWithQueryString("collect");
        }

        public Task<PrizeGamePoolRewardsResponse> GetPrizePoolInfo(string gameType, string sourceOfGetCall)
        {
            // The request body is handed over as a factory rather than a built object, so the
            // conveyor creates it when it needs it.
            return RequestConveyor.MakeRequestAsync<PrizeGamePoolRewardsResponse>(
                _getPrizePickerAddress, ()=> new PrizeGameGetRequest(){gametype = gameType, source = sourceOfGetCall});
        }

        public Task<PrizeGamePoolRewardsResponse> PickPrize(string gameType, int position)
        {
            return RequestConveyor.MakeRequestAsync<PrizeGamePoolRewardsResponse>(
                _pickPrizeAddress, () => new PrizeGamePickRequest() {gameType = gameType, position = position});
        }

        public Task<PrizeGamePoolRewardsResponse> CollectPrize(string gameType, int position)
        {
            return RequestConveyor.MakeRequestAsync<PrizeGamePoolRewardsResponse>(
                _collectPrizeAddress, () => new PrizeGameCollectRequest() { gametype = gameType, position = position });
        }
    }

    public class JsonObjectSerializer : Core.Settings.IObjectSerializer
    {
        public T Read<T>(System.IO.Stream stream)
        {
            // Disposing these readers also closes the caller's stream, so the stream cannot be
            // reused after Read.
            using (var reader = new System.IO.StreamReader(stream))
                using (var jsonReader = new Newtonsoft.Json.JsonTextReader(reader))
                {
                 
                    return Newtonsoft.Json.JsonSerializer.CreateDefault().Deserialize<T>(jsonReader);
                }
        }

        public void Write<T>(System.IO.Stream stream, T value)
        {
            // Disposing the writer flushes the JSON and closes the caller's stream.
            using (var writer = new System.IO.StreamWriter(stream))
            {
                Newtonsoft.Json.JsonSerializer.CreateDefault().Serialize(writer, value);
            }
        }
    }
}

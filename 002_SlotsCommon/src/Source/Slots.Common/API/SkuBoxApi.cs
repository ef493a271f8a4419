/*
 * Requests info for several SKU boxes at once by putting every id into the query string of a GET
 * to the SkuBox server.
 */
using System.Text;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.SkuBox;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    using Core.Utils;

    public class SkuBoxApi : ApiBaseWithSessionCheck, ISkuBoxApi
    {
        private static readonly string RelativeAddressState = "boxes/info?";

        private const string RequestSuffixFormat = "boxIds={0}&";

        public SkuBoxApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor,new EmptyServerCommunicator(ServerType.SkuBox))
        {
        }

        public Task<SkuBoxesDto> GetBoxesInfoAsync(long[] boxIds)
        {
            StringBuilder rpcBuilder = new StringBuilder(RelativeAddressState);
            foreach (var id in boxIds)
            {
                rpcBuilder = rpcBuilder.Append(string.Format(RequestSuffixFormat, id));
            }

            // Drops the last character. For ids 3 and 9 the builder holds
            // "boxes/info?boxIds=3&boxIds=9&", and this removes the trailing "&". With an empty
            // array it removes the "?" instead, leaving "boxes/info".
            rpcBuilder = rpcBuilder.Remove(rpcBuilder.Length - 1, 1);

            var addressGetPropsState = CreateAddressGet(rpcBuilder.ToString());
            return RequestConveyor.MakeRequestAsync<SkuBoxesDto>(addressGetPropsState, () => new object());
        }
    }
}

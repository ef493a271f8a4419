/*
 * Sends each wheel call to the V1 or V2 wheel API depending on the wheel type. Types in the V2
 * list, currently only Palace, use WheelApiV2, and all others use WheelApi. Most methods branch on
 * one type. GetUserStatesByTypeAsync splits a mixed array across both APIs and joins the results.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Ext;
using Slots.Common.API.Abstract;
using Slots.Common.API.Model.Wheel;

namespace Slots.Common.API.WheelApi
{
    public class WheelApiFacade : IWheelApi
    {
        private readonly WheelApi _wheelApi;
        private readonly WheelApiV2 _wheelApiV2;
        /// <summary>
        /// Membership in this list is the only thing that decides routing in every method below.
        /// </summary>
        private readonly List<WheelType> _readyForV2 = new List<WheelType> { WheelType.Palace };

        public WheelApiFacade(WheelApi wheelApi, WheelApiV2 wheelApiV2)
        {
            _wheelApi = wheelApi;
            _wheelApiV2 = wheelApiV2;
        }

        public Task<WheelStateResponse> GetUserStateAsync(WheelType type)
        {
            if (_readyForV2.Contains(type))
            {
                return _wheelApiV2.GetUserStateAsync(type);
            }
            return _wheelApi.GetUserStateAsync(type);
        }

        /// <summary>
        /// Both requests are started before either one is awaited, so they run at the same time.
        /// Results are V1 wheels first, then V2. For [Palace, T], V1 gets [T] and V2 gets [Palace].
        /// Intersect removes repeated V2 types, while repeats of V1 types are kept. An empty array
        /// starts no request and returns an empty list.
        /// </summary>
        public async Task<IList<WheelStateResponseWheel>> GetUserStatesByTypeAsync(WheelType[] types)
        {
            var result = new List<WheelStateResponseWheel>();

            Task<IList<WheelStateResponseWheel>> v1Response = null;
            var v1types = types.Where(x => !_readyForV2.Contains(x)).ToArray();
            if (!v1types.IsNullOrEmpty())
            {
                v1Response = _wheelApi.GetUserStatesByTypeAsync(v1types);
            }

            Task<IList<WheelStateResponseWheel>> v2Response = null;
            var v2Types = _readyForV2.Intersect(types).ToArray();
            if (!v2Types.IsNullOrEmpty())
            {
                v2Response = _wheelApiV2.GetUserStatesByTypeAsync(v2Types);
            }

            if (v1Response != null)
            {
                result.AddRange(await v1Response);
            }

            if (v2Response != null)
            {
                result.AddRange(await v2Response);
            }

            return result;
        }

        public Task<WheelStateResponseWheel> GetWheelAsync(WheelType type, long wheelId)
        {
            if (_readyForV2.Contains(type))
            {
                return _wheelApiV2.GetWheelAsync(type, wheelId);
            }
            return _wheelApi.GetWheelAsync(type, wheelId);
        }

        public Task<IList<WheelStateResponseWheel>> GetWheelsAsync(WheelType type, IEnumerable<long> wheelIds)
        {
            if (_readyForV2.Contains(type))
            {
                return _wheelApiV2.GetWheelsAsync(type, wheelIds);
            }
            return _wheelApi.GetWheelsAsync(type, wheelIds);
        }

        public Task<WheelSpinResponse> SpinAsync(WheelType type, long wheelId)
        {
            if (_readyForV2.Contains(type))
            {
                return _wheelApiV2.SpinAsync(type, wheelId);
            }
            return _wheelApi.SpinAsync(type, wheelId);
        }

        public Task<WheelCollectResponse> CollectAsync(WheelType type, long wheelId)
        {
            if (_readyForV2.Contains(type))
            {
                return _wheelApiV2.CollectAsync(type, wheelId);
            }
            return _wheelApi.CollectAsync(type, wheelId);
        }
    }
}

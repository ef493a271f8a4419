/*
 * Client for the star converter service. It lists conversion options, converts by option id, reads
 * history and star balance, loads and runs album restarts, and posts a package balance query. Four
 * addresses are fixed in the constructor. The album restart addresses are formatted per album id
 * and kept until a different id arrives, and the package balance address is created on first use.
 * Every call goes through ExecuteRequestAsync, which forwards to the session-checked conveyor.
 */
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.API.Model.Collectibles.ChestStore;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class StarConverterApi : ApiBaseWithSessionCheck, IStarConverterApi
    {
        /// <summary>
        /// Built once in the constructor and reused by every later call.
        /// </summary>
        private readonly RpcAddress _chestsAddress;
        private readonly RpcAddress _convertAddress;
        private readonly RpcAddress _historyAddress;
        private readonly RpcAddress _balanceAddress;
        /// <summary>
        /// Null until first needed. Each holds the address built for the most recent path, so
        /// repeated calls with the same album id reuse it.
        /// </summary>
        private RpcAddress _packageBalanceAddress;
        private RpcAddress _albumRestartConfigAddress;
        private RpcAddress _albumRestartAddress;
        /// <summary>
        /// Format templates filled with the album id. For example, id 12 gives
        /// "public/restart/albums/12/config" and "public/restart/albums/12".
        /// </summary>
        private const string AlbumRestartConfigUrl = "public/restart/albums/{0}/config";
        private const string PackageBalanceUrl = "public/package-balance";
        private const string AlbumRestartUrl = "public/restart/albums/{0}";

        public StarConverterApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new BaseServerCommunicator(ServerType.StarConverter))
        {
            _chestsAddress = CreateAddressGet("public/options");
            _convertAddress = CreateAddressPost("public/convert");
            _historyAddress = CreateAddressGet("history");
            _balanceAddress = CreateAddressGet("public/balance");
        }

        public Task<OptionsResponse> GetOptionsAsync()
        {
            return ExecuteRequestAsync<OptionsResponse>(_chestsAddress, () => new object());
        }

        public Task<ConvertResponse> ConvertAsync(int optionId)
        {
            return ExecuteRequestAsync<ConvertResponse>(_convertAddress, () => new ConvertRequest
            {
                optionId = optionId
            });
        }

        public Task<AlbumRestartConfigResponse> GetRestartAlbumConfigAsync(int albumId)
        {
            var newAddress = string.Format(AlbumRestartConfigUrl, albumId);
            // Compares the cached address's RpcMethod with the formatted path. On the first call
            // the field is null, so the null-conditional yields null, the comparison differs, and
            // the address is built.
            if (_albumRestartConfigAddress?.RpcMethod != newAddress)
            {
                _albumRestartConfigAddress = CreateAddressGet(newAddress);
            }

            return ExecuteRequestAsync<AlbumRestartConfigResponse>(_albumRestartConfigAddress, () => new object());
        }

        public Task<AlbumRestartResponse> RestartAlbumAsync(int albumId)
        {
            var newAddress = string.Format(AlbumRestartUrl, albumId);

            // Same per-album caching as the config request, but the address is built as POST.
            if (_albumRestartAddress?.RpcMethod != newAddress)
            {
                _albumRestartAddress = CreateAddressPost(newAddress);
            }

            return ExecuteRequestAsync<AlbumRestartResponse>(_albumRestartAddress, () => new object());
        }

        public Task<ChestHistory> HistoryAsync()
        {
            return ExecuteRequestAsync<ChestHistory>(_historyAddress, () => new object());
        }

        public Task<StarsBalanceResponse> GetStarsBalanceAsync()
        {
            return ExecuteRequestAsync<StarsBalanceResponse>(_balanceAddress, () => new object());
        }
        
        public Task<PackageBalanceResponse> GetPackageBalanceAsync(string requestId, IEnumerable<int> receivedCardIds)
        {
            // PackageBalanceUrl is constant, so this rebuilds only on the first call, while the
            // field is still null.
            if (_packageBalanceAddress?.RpcMethod != PackageBalanceUrl)
            {
                _packageBalanceAddress = CreateAddressPost(PackageBalanceUrl);
            }

            // The only request in this class sent as JSON. The DTO carrying the request id and the
            // received card ids is serialized with JsonConvert and sent as application/json.
            return ExecuteRequestAsync<PackageBalanceResponse>(_packageBalanceAddress, () => new PackageBalanceRequest
            {
                collectiblesRequestId = requestId,
                receivedCardIds = receivedCardIds
            }, JsonConvert.SerializeObject, "application/json");
        }

        /// <summary>
        /// Thin wrapper over MakeRequestAsync. When callers omit the last two arguments,
        /// createQuery is passed as null and the media type is form-urlencoded.
        /// </summary>
        private Task<T> ExecuteRequestAsync<T>(
            RpcAddress rpcAddress,
            Func<object> requestDtoFactory,
            Func<object, string> createQuery = null,
            string mediaType = "application/x-www-form-urlencoded") where T : class
        {
            return RequestConveyor.MakeRequestAsync<T>(rpcAddress, requestDtoFactory, createQuery, mediaType);
        }
    }
}

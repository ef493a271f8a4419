/*
 * Fetches and applies promocodes on the legacy promocode server and turns its DTOs into the shared
 * Promocode model. LegacyPromocodeApi sends requests through the session-checked request conveyor,
 * using a GET and a POST address that are both built on the "promocode" path. Each OldPromocode in
 * a response goes through PromocodeDtoConverter.ToPromocode, which renames fields and derives a
 * single SKU pair from the promocode type. When applying a promocode, a fixed set of server error
 * codes gives a null result instead of an exception.
 */
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Promocodes;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

// ReSharper disable InconsistentNaming
// ReSharper disable NotAccessedField.Global
// ReSharper disable ClassNeverInstantiated.Global

namespace Slots.Common.API
{
    public static class PromocodeDtoConverter
    {
        /// <summary>
        /// Copies fields one to one under new names: enable becomes isActive, collectCount becomes
        /// purchaseCount and duration becomes timeToFinishInSec. segmentId, personal and the type's
        /// name are not carried over. data.promocodeType must be non-null, or reading its id
        /// throws.
        /// </summary>
        public static Promocode ToPromocode(this OldPromocode data)
        {
            return new Promocode
            {
                isActive = data.enable,
                multiplier = data.multiplier,
                name = data.promocodeName,
                promocodeId = data.promocodeId,
                purchaseCount = data.collectCount,
                timeToFinishInSec = data.duration,
                imageUrl = data.imageUrl,
                skuPairs = ToSkuPairs(data.promocodeType.id)
            };
        }

        /// <summary>
        /// Always returns a one-element list. Vault2 maps to payment page type 170 with SKU 400035,
        /// and every other type maps to page type 1 with SKU 0.
        /// </summary>
        static List<SkuPair> ToSkuPairs(this PromocodeType promocodeType)
        {
            var skuPair = new SkuPair();

            if (promocodeType == PromocodeType.Vault2)
            {
                skuPair.paymentPageTypeId = 170;
                skuPair.skuId = 400035;
            }
            else
            {
                skuPair.paymentPageTypeId = 1;
                skuPair.skuId = 0;
            }

            return new List<SkuPair> { skuPair };
        }
    }


    #region DTO

    public class OldPromocode
    {
        public long promocodeId;

        public string promocodeName;

        public TypePromocode promocodeType;
        public int segmentId;

        public double multiplier;
        public bool enable;

        public string imageUrl;
        public int collectCount;

        public bool personal;
        public long duration;
    }

    public class TypePromocode
    {
        public PromocodeType id;

        public string name;
    }

    public class GetPromocodeRequest
    {
        public string promocodeIds;
    }

    public class ApplyPromocodeRequest
    {
        public long promocode_id;
    }

    public class ApplyPromocodeData
    {
        public OldPromocode promocode;
    }

    public class GetPromocodesData
    {
        public OldPromocode[] promocodes;
    }

    #endregion

    /// <summary>
    /// Api для получения и активации купонов
    /// </summary>
    public sealed class LegacyPromocodeApi : ApiBaseWithSessionCheck, Abstract.IPromocodesApi
    {
        private readonly RpcAddress _getPromocodesAddress;
        private readonly RpcAddress _applyPromocodeAddress;

        /// <summary>
        /// Server error codes for which ApplyPromocodeAsync returns null instead of throwing. The
        /// lookup is a linear List.Contains over these six entries.
        /// </summary>
        private readonly List<long> _allowedErrorCodes = new List<long>
        {
            7001,
            7002,
            7003,
            7004,
            7005,
            7006
        };

        public LegacyPromocodeApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new BaseServerCommunicator(ServerType.LegacyPromocodeServer))
        {
            _getPromocodesAddress = CreateAddressGet("promocode");
            _applyPromocodeAddress = CreateAddressPost("promocode");
        }

        public async Task<List<Promocode>> GetPromocodesAsync()
        {
            var legacyPromocodes = await RequestConveyor.MakeRequestAsync<GetPromocodesData>(_getPromocodesAddress,
                () => new GetPromocodeRequest
                {
                    promocodeIds = ""
                }
            );
            // Keeps the server's order. A null promocodes array makes Select throw.
            return legacyPromocodes.promocodes.Select(x => x.ToPromocode()).ToList();
        }

        public async Task<Promocode> ApplyPromocodeAsync(long promocodeId)
        {
            try
            {
                var activatedPromocode = await RequestConveyor.MakeRequestAsync<ApplyPromocodeData>(_applyPromocodeAddress,
                    () => new ApplyPromocodeRequest
                    {
                        promocode_id = promocodeId
                    }
                );
                return activatedPromocode.promocode.ToPromocode();
            }
            catch (ApiResponseException e) when (!(e is BadResponseException))
            {
                // The catch filter lets BadResponseException propagate untouched. For any other
                // ApiResponseException, a code in _allowedErrorCodes yields null: for example 7003
                // returns null, while 7010 is rethrown by the bare throw, which keeps the original
                // stack trace.
                if (_allowedErrorCodes.Contains(e.ErrorCode))
                    return null;
                throw;
            }
        }
    }
}

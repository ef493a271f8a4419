/*
 * Talks to the coupon server through the session-checked conveyor: listing, collecting and sending
 * coupons, creating shared coupons, and reading multipliers and today's gift receivers. Two calls
 * go through a private wrapper that turns selected server error codes into CouponsApiException,
 * while the rest let conveyor exceptions through unchanged. The receivers call also refreshes one
 * TimeToSendGiftsModel owned by the instance and handed to every caller. That model counts down
 * from the server's reset time using the local UTC clock.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Core;
using Monosyne.Ext;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Coupons;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Entities.Lobby.UserInfo;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class CouponsApi : ApiBaseWithSessionCheck, ICouponsApi
    {
        private readonly IGameSession _gameSession;

        private readonly RpcAddress _collectAllAddress;
        private readonly RpcAddress _userStatsAddress;
        private readonly RpcAddress _couponsAddress;
        private readonly RpcAddress _collectCouponAddress;
        private readonly RpcAddress _createSendAddress;
        private readonly RpcAddress _multipliersAddress;
        private readonly RpcAddress _createSharedCouponAddress;

        /// <summary>
        /// One instance is created in the constructor and returned by every GetTodayReceiversAsync
        /// call, so earlier results see later updates to the countdown.
        /// </summary>
        private readonly TimeToSendGiftsModel _timeToSendGiftsModel;

        /// <summary>
        /// MakeRequestAsync converts these error codes into CouponsApiException by casting them to
        /// CouponsApiErrorCode. Any other code is rethrown as it is.
        /// </summary>
        private readonly List<long> _allowedErrorCodes = new List<long>
        {
            1001,
            1002,
            1003,
            1004,
            1007,
            1009, 
            1200
        };

        public CouponsApi(IGameSession gameSession, IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.CouponServer))
        {
            _gameSession = gameSession;
            _collectAllAddress = CreateAddressPost("collectAll").WithExpectNullData();
            _userStatsAddress = CreateAddressPost("userStats").WithExpectNullData();
            _couponsAddress = CreateAddressGet("").WithExpectNullData();
            _collectCouponAddress = CreateAddressPost("collect").WithExpectNullData();
            _createSendAddress = CreateAddressPost("createSend").WithExpectNullData();
            _multipliersAddress = CreateAddressGet("multipliers").WithExpectNullData();
            _createSharedCouponAddress = CreateAddressPost("shared/create").WithExpectNullData();

            _timeToSendGiftsModel = new TimeToSendGiftsModel();
        }

        public Task<CollectAllResponse> CollectAllCouponsAsync()
        {
            return RequestConveyor.MakeRequestAsync<CollectAllResponse>(_collectAllAddress,
                () => new { });
        }

        public async Task<CouponTodayReceiversData> GetTodayReceiversAsync()
        {
            var response = await MakeRequestAsync<GetUserStatsResponse>(_userStatsAddress, () => new { }).ConfigureAwait(false);
            // The countdown is updated before the response is validated, so it is refreshed even
            // when one of the checks below throws.
            _timeToSendGiftsModel.UpdateTimeToFinishMs(response.millisToReset);

            if (response.dailyStats == null)
                throw new BadResponseException("dailyStats is null");
            
            // Only the first group whose groupId equals UserToUserCoupons is used. A null
            // dailyStats, a missing group or a null types list is treated as a bad response.
            var userToUserCouponsGroup = response.dailyStats.FirstOrDefault(group =>
                group.groupId == CouponsGroupType.UserToUserCoupons);
            if (userToUserCouponsGroup == null)
                throw new BadResponseException("UserToUserCoupons group (groupId == 1) is not defined");
            if (userToUserCouponsGroup.types == null)
                throw new BadResponseException("types in couponsGroup is null");

            // Receivers from every coupon type in the group are flattened into one sequence,
            // skipping types with no receiver list and null entries. The query is lazy and runs
            // only when the caller enumerates it.
            var receivers = userToUserCouponsGroup
                .types
                .SelectMany(couponType =>
                {
                    if (couponType.dailyReceivers == null) return Enumerable.Empty<CouponReceiver>();
                    return couponType.dailyReceivers.Where(receiver => receiver != null);
                });

            return new CouponTodayReceiversData
            {
                TimeToNextGiftsSending = _timeToSendGiftsModel,
                CouponReceivers = receivers
            };
        }

        public Task<Coupon[]> GetCouponsAsync()
        {
            return RequestConveyor.MakeRequestAsync<Coupon[]>(_couponsAddress, () => new { });
        }

        public Task<Coupon> CollectCouponAsync(string couponToken)
        {
            return MakeRequestAsync<Coupon>(_collectCouponAddress,
                () => new CollectCouponRequest().With(request => request.token = couponToken));
        }

        public Task<CreateSendCouponResponse> CreateSendCouponAsync(int couponType,
            IEnumerable<string> receivers, SenderSnType senderSnType)
        {
            // User info is read when this method is called, and a null user sends null first and
            // last names.
            ICurrentUserInfo userInfo = _gameSession.UserInfo;

            return RequestConveyor.MakeRequestAsync<CreateSendCouponResponse>(_createSendAddress,
                () => new CreateSendCouponRequest()
                    .With(request =>
                    {
                        request.firstName = userInfo?.FirstName;
                        request.lastName = userInfo?.LastName;

                        request.typeId = couponType;
                        // Receivers are sent as one comma-joined string, and the social network
                        // type as its integer value.
                        request.receiver = string.Join(",", receivers);
                        request.receiversSnTypeId = (int) senderSnType;
                    }));
        }

        public Task<IEnumerable<CouponMultipliersGroup>> GetCouponsMultipliersAsync()
        {
            return RequestConveyor.MakeRequestAsync<IEnumerable<CouponMultipliersGroup>>(_multipliersAddress,
                () => new { });
        }

        private async Task<T> MakeRequestAsync<T>(RpcAddress rpcAddress, System.Func<object> requestFunc) where T : class
        {
            try
            {
                return await RequestConveyor.MakeRequestAsync<T>(rpcAddress, requestFunc);
            }
            catch (ApiResponseException exception) when (!(exception is BadResponseException))
            {
                // BadResponseException is excluded by the filter above and propagates unchanged.
                // For any other ApiResponseException, an allowed code becomes a
                // CouponsApiException, and anything else is rethrown with a bare throw, which
                // keeps the original stack trace.
                if (_allowedErrorCodes.Contains(exception.ErrorCode))
                {
                    throw new CouponsApiException((CouponsApiErrorCode)exception.ErrorCode);
                }
                
                throw;
            }
        }
        
        public Task<CreateSharedCouponResponse> CreateSharedCouponAsync(string evidenceToken)
        {
            // User names are handled the same way as in CreateSendCouponAsync, and the evidence
            // token is passed through as given.
            ICurrentUserInfo userInfo = _gameSession.UserInfo;

            return RequestConveyor.MakeRequestAsync<CreateSharedCouponResponse>(_createSharedCouponAddress,
                () => new CreateSharedCouponRequest
                {
                    firstName = userInfo?.FirstName, 
                    lastName = userInfo?.LastName, 
                    evidenceToken = evidenceToken
                });
        }
    }

    /// <summary>
    /// Stores the server's remaining milliseconds together with the local UTC time of the update.
    /// The remainder is computed on demand as the stored time minus the time elapsed since then.
    /// </summary>
    internal class TimeToSendGiftsModel : ITimeToNextGiftsSending
    {
        private long _lastTimeMs;
        private long _updateTimeStampMs;

        public void UpdateTimeToFinishMs(int timeMs)
        {
            _lastTimeMs = timeMs;
            _updateTimeStampMs = GetCurrentTimeStampMs();
        }

        public System.TimeSpan GetTimeToFinish()
        {
            var timeRemainMs = CalculateTimeToFinishMs();
            return System.TimeSpan.FromMilliseconds(timeRemainMs > 0 ? timeRemainMs : 0);
        }

        public bool FinishedUp() => CalculateTimeToFinishMs() <= 0;

        /// <summary>
        /// With 60000 ms stored at local time T, a call at T+45000 gives 15000 and one at T+70000
        /// gives -10000. GetTimeToFinish clamps that negative value to zero, and FinishedUp reports
        /// it as finished.
        /// </summary>
        private int CalculateTimeToFinishMs() => (int) (_lastTimeMs - (GetCurrentTimeStampMs() - _updateTimeStampMs));

        private long GetCurrentTimeStampMs() => System.DateTime.UtcNow.ToUnixTimeTotalMilliseconds();
    }

    public class CouponsApiException : AppException
    {
        /// <summary>
        /// Carries the server's code converted to the enum, while the message stays the same for
        /// every code.
        /// </summary>
        public CouponsApiErrorCode ErrorCode { get; }

        public CouponsApiException(CouponsApiErrorCode errorCode)
            : base("Coupon service error occurred")
        {
            ErrorCode = errorCode;
        }
    }
}

/*
 * Fetches user bonuses, collects them, checks recovery info and checks the hourly bonus on the
 * bonus service, through the session-checking request conveyor inherited from the base class. The
 * constructor builds four POST addresses once. Each public method sends one request to one of
 * them, except GetUserBonusesAsync. That method maps the raw list into bonus objects, deserializes
 * any embedded bonus info on the thread pool, and may then send a second, hourly-bonus request to
 * fill in the first special bonus.
 */
using Slots.Common.Network;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Monosyne.Ext;
using ApiCommunication.Network;
using Slots.Common.API.Model.Bonus;
using Slots.Common.API.Abstract;
using System.Threading.Tasks;
using System.Linq;
using CommonBonus = Slots.Common.API.Model.Bonus.Bonus;
using System.Collections.Generic;
using XLog;
using System;

namespace Slots.Common.API
{
    public class BonusApi : ApiBaseWithSessionCheck, IBonusApi
    {
        /// <summary>
        /// Static, so all instances share it; it is used only to record bonus-info parse failures.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger("BonusApi");
        private readonly IDtoFormatter _dtoFormatter;
        private readonly RpcAddress _userBonusesAddress;
        private readonly RpcAddress _collectBonusAddress;
        private readonly RpcAddress _needRecoverAddress;
        private readonly RpcAddress _checkForHourlyBonusAddress;

        /// <summary>
        /// The communicator targets ServerType.BonusService, and every call reuses the addresses
        /// built below rather than creating new ones.
        /// </summary>
        public BonusApi(IRequestConveyorWithSessionCheck requestConveyor, IDtoFormatter dtoFormatter) : base(requestConveyor, new ClientApiServerCommunicator(ServerType.BonusService))
        {
            _dtoFormatter = dtoFormatter;
            _userBonusesAddress = CreateAddressPost("getUserBonuses.do");
            _collectBonusAddress = CreateAddressPost("collectBonus.do");
            _needRecoverAddress = CreateAddressPost("needRecover.do");
            _checkForHourlyBonusAddress = CreateAddressPost("checkForHourlyBonus.do");
        }
 
        public async Task<IReadOnlyCollection<CommonBonus>> GetUserBonusesAsync()
        {
            // The body is an empty UserBonusesRequest; an exception from this request reaches the
            // caller before any mapping runs.
            var userBonusesResponse = await RequestConveyor.MakeRequestWithWrapExceptionAsync<List<BonusResponse>>(
                _userBonusesAddress, () => new UserBonusesRequest
                {
                }).ConfigureAwait(false);

            return await GetUserBonusesFromRawAsync(userBonusesResponse).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds one bonus per response entry, keeping the response order; the list must be
        /// non-null, since it is enumerated directly.
        /// </summary>
        private async Task<List<CommonBonus>> GetUserBonusesFromRawAsync(List<BonusResponse> userBonusesResponse)
        {
            var bonuses = new List<CommonBonus>();

            foreach (var bonusResponse in userBonusesResponse)
            {
                var bonus = new CommonBonus
                {
                    BonusId = bonusResponse.BonusId,
                    BonusType = bonusResponse.BonusType.ParseValuedEnum(BonusType.Unknown),
                    BonusValue = bonusResponse.BonusValue,
                    BonusActiveToTs = bonusResponse.BonusActiveToTs,
                    AdditionalData = bonusResponse.AdditionalData
                };

                if (bonusResponse.AdditionalData != null)
                {
                    bonus.Multipliers = new List<BonusMultipliersDto>();

                    // A subscription multiplier is added only when its duration is present, and
                    // the value falls back to 0, so a duration of 3600 with no Multipliers block
                    // gives (Subscription, 0, 3600); with AdditionalData but no duration,
                    // Multipliers stays an empty list, not null.
                    if (bonusResponse.AdditionalData.MultipliersDuration?.Subscription != null)
                    {
                        var multiplierDto = new BonusMultipliersDto(BonusMultiplierName.Subscription,
                            bonusResponse.AdditionalData.Multipliers?.Subscription ?? 0, bonusResponse.AdditionalData.MultipliersDuration.Subscription ?? 0);

                        bonus.Multipliers.Add(multiplierDto);
                    }
                }

                if (bonusResponse.BonusInfo != null)
                {
                    // The same BonusInfo text is deserialized twice, as BonusInfo and as
                    // SuperBonusSpinResult, on the thread pool; each entry is awaited before the
                    // next, so bonuses are still handled one at a time.
                    await Task.Run(() =>
                    {
                        // A parse error is logged and swallowed, and the bonus is still added,
                        // with BonusInfo null, or set but lacking SpinResultDto if the second pass
                        // failed.
                        try
                        {
                            bonus.BonusInfo = _dtoFormatter.Deserialize<BonusInfo>(bonusResponse.BonusInfo.ToString());
                            if (bonus.BonusInfo != null)
                            {
                                bonus.BonusInfo.SpinResultDto =
                                    _dtoFormatter.Deserialize<SuperBonusSpinResult>(bonusResponse.BonusInfo.ToString());
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Error("Error parsing bonus " + bonusResponse.BonusType, e);
                        }
                    }).ConfigureAwait(false);
                }

                bonuses.Add(bonus);
            }

            // Only the first SpecialBonusType bonus is updated; the hourly check result replaces
            // any BonusInfo parsed above, and an error from that call is not caught here.
            var specialBonusType = bonuses.FirstOrDefault(b => b.BonusType == BonusType.SpecialBonusType);
            if (specialBonusType != null)
            {
                var result = await CheckForHourlyBonusAsync().ConfigureAwait(false);
                specialBonusType.BonusInfo = result;
            }
            return bonuses;
        }


        public Task<BonusInfo> CheckForHourlyBonusAsync()
        {
            // Sends an empty anonymous object as the body.
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<BonusInfo>(
                _checkForHourlyBonusAddress, () => new
                {
                });
        }

        public Task<CollectBonusResponse> CollectUserBonusAsync(long bonusId, string bonusType)
        {
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<CollectBonusResponse>(
                _collectBonusAddress, () => new CollectBonusRequest
                {
                    bonusId = bonusId,
                    bonusType = bonusType
                });
        }

        public Task<BonusRecoveryResponse> GetBonusRecoveryInfoAsync(BonusType bonusType)
        {
            // The enum is turned into its request string with String(), while
            // CollectUserBonusAsync takes the type already as a string.
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<BonusRecoveryResponse>(
                _needRecoverAddress, () => new BonusRecoveryRequest
                {
                    bonusType = bonusType.String()
                });
        }
    }
}

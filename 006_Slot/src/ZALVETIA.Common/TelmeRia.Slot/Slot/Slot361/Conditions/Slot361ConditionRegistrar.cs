/*
 * Builds named conditions and registers them under string keys in the provider passed to
 * RegisterConditions. Two response streams feed them: the generic spin response and the Slot361
 * machine spin model. The icons config, the jackpot data queue and the extra-win data also feed
 * them. The lambdas read the providers' current and previous responses each time they run, not
 * once at registration, so each result reflects the latest spin.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.DataProviders;
using TelmeRia.Slot.Slot.Slot361.Configs;
using TelmeRia.Slot.Slot.Slot361.Jackpot;
using TelmeRia.Slot.Slot.Slot361.Model;
using TelmeRia.Shared.Popups.ExtraWin.Conditions;

namespace TelmeRia.Slot.Slot.Slot361.Conditions
{
    public class Slot361ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseProvider<Slot361MaasSpinModel> _maasSpinResponseProvider;
        private readonly Slot361IconsConfig _iconsConfig;
        private readonly Slot361JackpotDataQueue _jackpotDataQueue;
        private readonly IExtraWinDataProvider _extraWinProvider;
        

        public Slot361ConditionRegistrar(
            IResponseProvider<SpinResponse> responseProvider,
            IResponseProvider<Slot361MaasSpinModel> maasSpinResponseProvider
            , Slot361IconsConfig iconsConfig
            , Slot361JackpotDataQueue jackpotDataQueue
            ,IExtraWinDataProvider extraWinProvider
            )
        {
            _responseProvider = responseProvider;
            _maasSpinResponseProvider = maasSpinResponseProvider;
            _iconsConfig = iconsConfig;
            _jackpotDataQueue = jackpotDataQueue;
            _extraWinProvider = extraWinProvider;
        }

        public virtual void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isScatterCondition = new IsScatter<SpinResponse>().WrapWithProvider<SpinResponse>(_responseProvider);
            var isExtraWin = new IsExtraWin(_extraWinProvider);
            var isFreeSpins = new IsFreeSpins<SpinResponse>();
            var isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>();
            var isRegularSpin = new IsRegularSpin<SpinResponse>(isFreeSpins, new IsReSpins<SpinResponse>())
                .ToWrappedShortCondition<SpinResponse>(_responseProvider);
            // True only when the previous response had zero free spins and the current one has
            // more than zero; for example, 0 then 10 gives true, and 10 then 9 gives false. A null
            // on either side gives false.
            var isFreeSpinsStart = new ResponseFuncCondition<SpinResponse>(
                (current, previous) => previous != null && previous.FreeSpins.Count == 0
                                                         && current != null && current.FreeSpins.Count > 0);
            
            // True when element [2][1] of the current view reels equals 1; a null current response
            // gives false.
            var isScatterUnlock = new ResponseFuncCondition<SpinResponse>(
                (current, previous) => current != null && current.ViewReels[2][1] == 1);

            // True when any scatter icon id from the config appears on the current machine view
            // reels. Current is not null-checked, so a current response must exist.
            var isAnyCoins = new FuncCondition(() => _maasSpinResponseProvider.Current.ViewReels.Find(_iconsConfig.ScatterIcons).Any());
            var isAnyJackpots = new FuncCondition(() => _jackpotDataQueue.JackpotItems.Count > 0);
            // True when either coin scatters are on the reels or the jackpot queue holds items.
            var isAnyScatters = isAnyCoins.Or(isAnyJackpots);
            // True on the first free spin, when the total equals the current count, the next route
            // is "freeSpin" and the previous next route was "spin". For example, 8 of 8 after a
            // "spin" route gives true. A missing previous response gives false.
            var isFsTrigger = new FuncCondition(() => _maasSpinResponseProvider.Current.TotalFreeSpinCount == _maasSpinResponseProvider.Current.CurrentFreeSpinCount
                                                      && _maasSpinResponseProvider.Current.NextRoute == "freeSpin"
                                                      && _maasSpinResponseProvider?.Previous?.NextRoute == "spin");

            conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpin);
            conditionProvider.RegisterCondition("IsFreeSpinsStart", isFreeSpinsStart);
            conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpins.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", isFreeSpinsEnd.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsScatter", isScatterCondition);
            // True only when there is neither a scatter nor an extra win.
            conditionProvider.RegisterCondition("IsNoScatterOrExtraWin", isScatterCondition.Or(isExtraWin).GetInverted());
            conditionProvider.RegisterCondition("UnlockScatters", isScatterUnlock.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsAnyCoinsScatters", isAnyCoins);
            conditionProvider.RegisterCondition("IsAnyJackpotScatters", isAnyJackpots);
            conditionProvider.RegisterCondition("IsAnyScatters", isAnyScatters);
            conditionProvider.RegisterCondition("IsFreeSpinsTrigger", isFsTrigger);
        }
    }
}

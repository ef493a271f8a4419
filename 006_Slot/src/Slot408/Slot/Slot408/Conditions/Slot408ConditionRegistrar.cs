/*
 * Registers the named conditions this slot uses: spin-mode checks built from shared generic
 * conditions over the current SpinResponse, and two jackpot checks defined here. The jackpot
 * anticipation check reads the regular response provider, while the jackpot win check reads the
 * MaaS spin model provider. Both compare visible reel icons with the icons config.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot;
using TelmeRia.Slot.Slot.Slot408.Configs;
using TelmeRia.Slot.Slot.Slot408.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot408.Conditions
{
    public class Slot408ConditionRegistrar : IConditionRegistrar
    {
        /// <summary>
        /// Reel indexes: the first reel must show the anticipated icon, and reel 4 is searched for
        /// jackpot win icons.
        /// </summary>
        private const int JackpotReel = 4;
        private const int FirstReel = 0;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseProvider<Slot408MaasSpinModel> _maasResponseProvider;
        private readonly Slot408IconsConfig _iconsConfig;

        public Slot408ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider,
            Slot408IconsConfig iconsConfig,
            IResponseProvider<Slot408MaasSpinModel> maasResponseProvider)
        {
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
            _maasResponseProvider = maasResponseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isScatterContition = new IsScatter<SpinResponse>().WrapWithProvider(_responseProvider);
            // True only when there is no previous response, that is, for the first response seen.
            conditionProvider.RegisterCondition("OnStartCondition",
                new ResponseFuncCondition<SpinResponse>((current, previous) => previous == null).WrapWithProvider(_responseProvider));
            var isFreeSpinModeCondition = new IsFreeSpins<SpinResponse>();
            var isFreeSpinStartCondition = new IsFreeSpinsStart<SpinResponse>();
            var isFreeSpinEndCondition = new IsFreeSpinsEnd<SpinResponse>();
            // Regular spin is built from the free-spin and re-spin conditions, and this one
            // instance backs both IsRegularSpins and IsBaseGameMode in different wrappings.
            var isRegexSpinCondition = new IsRegularSpin<SpinResponse>(isFreeSpinModeCondition, new IsReSpins<SpinResponse>());
            conditionProvider.RegisterCondition("IsScatter", isScatterContition);
            conditionProvider.RegisterCondition("IsRegularSpins", isRegexSpinCondition.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsBaseGameMode", isRegexSpinCondition.ToResponseCondition());
            // IsFreeSpinMode registers the bare condition, while IsFreeSpins registers the same
            // instance wrapped with the response provider.
            conditionProvider.RegisterCondition("IsFreeSpinMode", isFreeSpinModeCondition);
            conditionProvider.RegisterCondition("IsFreeSpins",
                isFreeSpinModeCondition.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsStart",
                isFreeSpinStartCondition.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsEnd",
                isFreeSpinEndCondition.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition(Slot408ConditionConstants.IsJackpotAnticipation,
                new FuncCondition(IsJackpotAnticipation));
            conditionProvider.RegisterCondition(Slot408ConditionConstants.IsJackpotWin,
                new FuncCondition(IsJackpotWin));
        }

        /// <summary>
        /// True when any icon on the first visible reel equals the anticipated icon configured for
        /// reel 0. For example, with a configured icon 7 and a reel showing 3, 7, 5, the result is
        /// true.
        /// </summary>
        private bool IsJackpotAnticipation() =>
            _responseProvider.Current.ViewReels[FirstReel].Any(i => i == _iconsConfig.AnticipatedIcons[FirstReel]);

        private bool IsJackpotWin()
        {
            var response = _maasResponseProvider.Current;
            // Continues only when the response carries jackpot data, either a non-empty Jackpots
            // collection or a non-null social jackpot.
            if (!response.Jackpots.IsNullOrEmpty() ||
                response.SocialJackpot != null)
            {
                // The anticipated icon must also be on the first reel, the same test the
                // anticipation condition uses, but here it is applied to the MaaS model.
                if (response.ViewReels[FirstReel].Contains(_iconsConfig.AnticipatedIcons[FirstReel]))
                {
                    // A win then needs at least one reel 4 icon listed in JackpotWinIcons. For
                    // example, with win icons 10 and 11 and reel 4 showing 2, 11, 4, the result is
                    // true.
                    return response.ViewReels[JackpotReel].Any(i => _iconsConfig.JackpotWinIcons.Contains(i) &&
                                                                    (!response.Jackpots.IsNullOrEmpty() ||
                                                                    response.SocialJackpot != null));
                }
            }

            // Any check that fails along the way ends here with false.
            return false;
        }
    }
}

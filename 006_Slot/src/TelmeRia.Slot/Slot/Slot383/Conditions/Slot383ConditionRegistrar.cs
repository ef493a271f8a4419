/*
 * Registers named conditions into the provider. Common spin conditions are evaluated on the
 * generic spin response; slot-specific ones read the Maas spin model. Each FuncCondition reads the
 * provider's Current when it is evaluated, not when it is registered, so it follows the latest
 * answer. The null guards make the Maas conditions false before any Maas answer is stored.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot383.Model;

namespace TelmeRia.Slot.Slot.Slot383.Conditions
{
    /// <summary>
    /// Slot 383's conditions: the common spin ones, and its own on the Maas spin answer
    /// (scatters shown before or after the reels stop, the monkey's post-spin state in free spins).
    /// </summary>
    public class Slot383ConditionRegistrar : IConditionRegistrar
    {
        private const string FreeSpinRoute = "freeSpin";

        private readonly List<int> _scatterIconIds;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseProvider<Slot383MaasSpinModel> _maasResponseProvider;

        public Slot383ConditionRegistrar(List<int> scatterIconIds,
            IResponseProvider<SpinResponse> responseProvider,
            IResponseProvider<Slot383MaasSpinModel> maasResponseProvider)
        {
            _scatterIconIds = scatterIconIds;
            _responseProvider = responseProvider;
            _maasResponseProvider = maasResponseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isFreeSpins = new IsFreeSpins<SpinResponse>();
            // The same isFreeSpins instance feeds both the regular spin check and the
            // "IsFreeSpins" registration. Regular spin is derived from free spins and re-spins.
            var isRegularSpin = new IsRegularSpin<SpinResponse>(isFreeSpins, new IsReSpins<SpinResponse>());

            conditionProvider.RegisterCondition("IsScatter", new IsScatter<SpinResponse>().WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpin.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpins.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsStart", new IsFreeSpinsStart<SpinResponse>().ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", new IsFreeSpinsEnd<SpinResponse>().ToWrappedShortCondition(_responseProvider));

            // Flattens every reel of the view and looks for any scatter id. With the list 10, 15,
            // 16, a single 15 anywhere satisfies it. A missing answer or null ViewReels gives
            // false.
            conditionProvider.RegisterCondition("AnyScattersOnFs", new FuncCondition(() =>
                _maasResponseProvider.Current?.ViewReels != null &&
                _maasResponseProvider.Current.ViewReels.SelectMany(reel => reel).Any(icon => _scatterIconIds.Contains(icon))));
            // If any link in the ?. chain is null, Count becomes a null int?, and null > 0 is
            // false in C#, so missing data reads as no scatters.
            conditionProvider.RegisterCondition("IsScatterBeforeStopCondition", new FuncCondition(() =>
                _maasResponseProvider.Current?.ScattersIcons?.ScattersBeforeStop?.Count > 0));
            conditionProvider.RegisterCondition("IsScatterAfterStopCondition", new FuncCondition(() =>
                _maasResponseProvider.Current?.ScattersIcons?.ScattersAfterStop?.Count > 0));
            // True only when the current spin response has at least one free spin entry and the
            // stored Maas answer's next route is "freeSpin". The previous response is not used.
            conditionProvider.RegisterCondition("IsPostSpinMonkeyStateCondition", new ResponseFuncCondition<SpinResponse>((current, previous) =>
                current != null && current.FreeSpins.Count > 0 && _maasResponseProvider.Current?.NextRoute == FreeSpinRoute));
        }
    }
}

/*
 * Registers slot 344's conditions by delegating to a slot 307 registrar that it creates itself,
 * then adding one condition of its own. The family registrar is built from the dependencies passed
 * to this constructor, so both read the same response provider.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using Slots.Common.API.Model.Machine;
using TelmeRia.Slot.Slot.Slot307;

namespace TelmeRia.Slot.Slot.Slot344.Conditions
{
    /// <summary>
    /// Slot 307's conditions (the family's workers and popups read them), and "IsAnyWinIcons": the spin won on a line.
    /// </summary>
    internal class Slot344ConditionRegistrar : IConditionRegistrar
    {
        /// <summary>
        /// Created here rather than injected, so it has exactly the dependencies this constructor
        /// receives.
        /// </summary>
        private readonly Slot307ConditionRegistrar _familyRegistrar;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot344ConditionRegistrar(IActivityFreeSpinsDetector activityFreeSpinsDetector,
                                         IStartGameResponseProvider startGameResponseProvider,
                                         IResponseProvider<SpinResponse> responseProvider,
                                         ISlotStateProvider stateProvider,
                                         FeatureBetFeatureManager betManager)
        {
            _responseProvider = responseProvider;
            _familyRegistrar = new Slot307ConditionRegistrar(activityFreeSpinsDetector, startGameResponseProvider,
                responseProvider, stateProvider, betManager);
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // The family's conditions are registered first, and IsAnyWinIcons after them.
            _familyRegistrar.RegisterConditions(conditionProvider);

            // Evaluated on each check. With no current response or no WinLines, the ?. chain
            // yields null, and null > 0 is false, so the condition is false. For example, a
            // response with 2 win lines gives true.
            conditionProvider.RegisterCondition("IsAnyWinIcons",
                new FuncCondition(() => _responseProvider.Current?.WinLines?.Count > 0));
        }
    }
}

/*
 * Routes each step of the re-spins lifecycle to either the five icons controller or the regular
 * one, and checks a named condition again on every call rather than once. Begin, recovery and
 * pre-process follow the active condition, while process, retrigger and end follow the end
 * condition. Each condition must therefore match the spin being handled at the moment its step
 * runs.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot280.ReSpins.Controller;

namespace TelmeRia.Slot.Slot.Slot305.ReSpins
{
    /// <summary>
    /// Slot 305's re-spins: the five icons re-spins while the response says that feature is on
    /// ("Is5IconsRespinFeatureActive" / "Is5IconsRespinFeatureEnd"), else the sticky icons re-spins.
    /// </summary>
    internal class Slot305FiveIconsReSpinsConditionalController : ISlot280ReSpinsController
    {
        private readonly ISlot280ReSpinsController _reSpinsController;
        private readonly ISlot280ReSpinsController _fiveIconsReSpinsController;
        private readonly ICondition _fiveIconsRespinActiveCondition;
        private readonly ICondition _fiveIconsRespinEndCondition;

        public Slot305FiveIconsReSpinsConditionalController(
            Slot305ReSpinsController reSpinsController,
            Slot305FiveIconsReSpinsController fiveIconsReSpinsController,
            IConditionProvider conditionProvider)
        {
            _reSpinsController = reSpinsController;
            _fiveIconsReSpinsController = fiveIconsReSpinsController;
            // Both conditions are fetched once by name here, but IsSatisfied is evaluated again at
            // each step.
            _fiveIconsRespinActiveCondition = conditionProvider.GetCondition<ICondition>("Is5IconsRespinFeatureActive");
            _fiveIconsRespinEndCondition = conditionProvider.GetCondition<ICondition>("Is5IconsRespinFeatureEnd");
        }

        public Task BeginAsync(CancellationToken token) =>
            IfActive(() => _fiveIconsReSpinsController.BeginAsync(token), () => _reSpinsController.BeginAsync(token));

        public Task RecoveryAsync(CancellationToken token) =>
            IfActive(() => _fiveIconsReSpinsController.RecoveryAsync(token), () => _reSpinsController.RecoveryAsync(token));

        public Task PreProcessAsync(CancellationToken token) =>
            IfActive(() => _fiveIconsReSpinsController.PreProcessAsync(token), () => _reSpinsController.PreProcessAsync(token));

        public Task ProcessAsync(CancellationToken token) =>
            IfEnd(() => _fiveIconsReSpinsController.ProcessAsync(token), () => _reSpinsController.ProcessAsync(token));

        /// <summary>
        /// When the five icons feature is ending, a retrigger starts the regular re-spins with
        /// BeginAsync instead of retriggering them.
        /// </summary>
        public Task RetriggerAsync(CancellationToken token) =>
            IfEnd(() => _reSpinsController.BeginAsync(token), () => _reSpinsController.RetriggerAsync(token));

        public Task EndAsync(CancellationToken token) =>
            IfEnd(() => _fiveIconsReSpinsController.EndAsync(token), () => _reSpinsController.EndAsync(token));

        /// <summary>
        /// Calls exactly one of the two factories, so only the chosen controller's task is started.
        /// </summary>
        private Task IfActive(Func<Task> fiveIcons, Func<Task> other) =>
            _fiveIconsRespinActiveCondition.IsSatisfied() ? fiveIcons() : other();

        /// <summary>
        /// Same choice as IfActive, driven by the end condition instead.
        /// </summary>
        private Task IfEnd(Func<Task> fiveIcons, Func<Task> other) =>
            _fiveIconsRespinEndCondition.IsSatisfied() ? fiveIcons() : other();
    }
}

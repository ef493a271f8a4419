/*
 * Drives all controls of one jackpot type, either setting them straight to the current jackpot
 * amount or counting up toward it in steps. Each Update ends any running count. It counts only
 * when "CanBeFakeCounted" holds, an earlier Update has run and the counting observer is enabled;
 * otherwise it sets the amount directly. _previousJackpotAmount is the shared state: direct
 * updates store the shown amount there, and counting advances it step by step. When the observer
 * raises Disabled, counting stops and the controls jump to the real amount.
 */
using System.Threading;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions;
using Slots.Common.ShiftedCounter;
using Slots.Common.Utils;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.ControlHolder;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Counting;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Fake;
using TelmeRia.Slot.Actions;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Controller
{
    public class FakeCountingJackpotItemController : IJackpotItemController
    {
        private readonly IJackpotCommonCountingConfig _commonCountingConfig;
        private readonly IJackpotFakeCountingConfig _fakeCountingConfig;
        private readonly IJackpotPanelDataProvider _jackpotPanelDataProvider;
        private readonly IJackpotControlProvider _jackpotControlProvider;
        private readonly IFakeCountingObserver _countingObserver;
        private readonly IFramePulse _framePulse;
        private readonly ICondition _fakeCountingCanBePerformedCondition;
        private bool _initialized;
        /// <summary>
        /// Last amount shown or counted to, which is where the next count starts.
        /// </summary>
        private long _previousJackpotAmount;
        /// <summary>
        /// The running counting action, kept so it can be ended before a new update or when the
        /// observer is disabled.
        /// </summary>
        private AbstractIntervalAction _action;
        public NamedJackpot JackpotType { get; }

        public FakeCountingJackpotItemController(
            IJackpotCommonCountingConfig commonCountingConfig,
            IJackpotFakeCountingConfig fakeCountingConfig,
            IJackpotPanelDataProvider jackpotPanelDataProvider,
            IJackpotControlProvider jackpotControlProvider,
            IFakeCountingObserver countingObserver,
            IConditionProvider conditionProvider,
            IFramePulse framePulse,
            NamedJackpot jackpotType)
        {
            _commonCountingConfig = commonCountingConfig;
            _fakeCountingConfig = fakeCountingConfig;
            _jackpotPanelDataProvider = jackpotPanelDataProvider;
            _jackpotControlProvider = jackpotControlProvider;
            _countingObserver = countingObserver;
            _framePulse = framePulse;
            JackpotType = jackpotType;
            _initialized = false;
            // Looked up by the name registered in JackpotPanelConditionRegistrar.
            _fakeCountingCanBePerformedCondition = conditionProvider.GetCondition<ICondition>("CanBeFakeCounted");
            _countingObserver.Disabled += CountingObserverOnDisabled;
        }

        public void Update()
        {
            // Ended first, so a new count or a direct update does not compete with an older count
            // that is still running.
            StopFakeCountingIfRunning();
            if (ShouldBeFakeCounting())
                StartFakeCounting();
            else
                RegularUpdate();
        }

        private bool ShouldBeFakeCounting()
        {
            // The && short-circuits: while the external condition fails, the internal check does
            // not run, so _initialized stays false until an Update happens with the condition
            // satisfied.
            return ShouldBeFakeCountingExternalCondition() && ShouldBeFakeCountingInternalCondition();
        }

        private bool ShouldBeFakeCountingExternalCondition()
        {
            return _fakeCountingCanBePerformedCondition.IsSatisfied();
        }

        private bool ShouldBeFakeCountingInternalCondition()
        {
            // The first evaluation returns false and sets the flag, which forces a direct update
            // that sets _previousJackpotAmount as a baseline before any counting.
            var result = _initialized;
            if (!result)
                _initialized = true;
            return result && _countingObserver.IsEnabled;
        }

        private void RegularUpdate()
        {
            var jackpotItemControllerProxies = _jackpotControlProvider.GetControlsByType(JackpotType);
            var jackpotItemData = _jackpotPanelDataProvider.GetDataForType(JackpotType);
            jackpotItemControllerProxies.ForEach(i => i.SetAmount(jackpotItemData.Amount));
            _previousJackpotAmount = jackpotItemData.Amount;
        }

        private void StopFakeCountingIfRunning()
        {
            _action?.End();
        }

        private void CountingObserverOnDisabled()
        {
            StopFakeCountingIfRunning();
            // After counting stops, the controls are set straight to the real current amount.
            RegularUpdate();
        }

        private void StartFakeCounting()
        {
            var jackpotItemData = _jackpotPanelDataProvider.GetDataForType(JackpotType);
            // Example: previous 1000, amount 5000, delta 1000: the gap of 4000 exceeds the delta,
            // so counting starts at 4000.
            if (jackpotItemData.Amount - _previousJackpotAmount > _fakeCountingConfig.CountingDelta)
                _previousJackpotAmount = jackpotItemData.Amount - _fakeCountingConfig.CountingDelta;
            // A decrease skips counting: the start becomes the amount itself, which gives a single
            // step.
            if (jackpotItemData.Amount < _previousJackpotAmount)
                _previousJackpotAmount = jackpotItemData.Amount;
                
            // The cast applies to the difference before the division, and CountingStepAmount must
            // be nonzero. With start 4000, amount 5000 and step 250, this gives 1000 / 250 + 1 = 5
            // steps.
            var countingStepCount = (int) (jackpotItemData.Amount - _previousJackpotAmount) / _fakeCountingConfig.CountingStepAmount + 1;

            // The lambda reads _previousJackpotAmount when invoked, not when created, so a step
            // built after a Done increment shows the advanced amount.
            MultipleFactoredLazyAction countingStepAction = new MultipleFactoredLazyAction(() => GetCountingStepAction(_previousJackpotAmount));
            // Each finished step moves the start up by one step amount, and the result is also the
            // baseline for a later Update.
            countingStepAction.Done += () => _previousJackpotAmount += _fakeCountingConfig.CountingStepAmount;

            _action = new RepeatInterval(countingStepAction, countingStepCount);
            _framePulse.StartActionSafeAsync(_action, CancellationToken.None);
        }

        /// <summary>
        /// Each step sets every control of this type to the given amount, then waits the shift
        /// duration and the extra step delay before the next step.
        /// </summary>
        private AbstractIntervalAction GetCountingStepAction(long amount)
        {
            var items = _jackpotControlProvider.GetControlsByType(JackpotType);
            return new SeriesAction(
                new AbstractIntervalAction[]
                {
                    new FuncIntervalAction(() => items.ForEach(i => i.SetAmount(amount)), true),
                    new DelayAction(_commonCountingConfig.JackpotShiftDuration),
                    new DelayAction(_fakeCountingConfig.CountingStepDelays)
                }
            );
        }
    }
}

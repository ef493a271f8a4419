/*
 * Shows the popups that open when a slot machine's free spins start, are retriggered and end, then
 * reports the outcome over the event aggregator. Each controller builds its popup data from an
 * injected provider and tests the "IsDynamicAssetsEnabled" condition. Only when that holds does it
 * ask whether the current slot supports the dynamic asset type; if so it opens the dynamic assets
 * popup, and otherwise its own fixed popup. After the awaited popup completes, the end and start
 * controllers send PopupIsClosed and then an Ended or Started message. A decorator chooses between
 * the retrigger and start controllers, and a registrar defines the spin response conditions it and
 * other code look up by name.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.DynamicAssets.End;
using TelmeRia.Shared.Popups.FreeSpins.Structures.DynamicAssets.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.End;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.ReTrigger;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.EndNoWin;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.EndWin;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Events;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Slot.DynamicAssets;
using FreeSpinsEvents = TelmeRia.Core.EventArgs.FreeSpins;

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End
{
    /// <summary>
    /// Ends free spins that paid nothing, with a popup the player closes by button unless dynamic
    /// assets are chosen instead.
    /// </summary>
    public class SeparatePopupsFreeSpinsEndNoWinButtonCloseController : IFreeSpinEndNoWinPopupController
    {
        private readonly IEndFreeSpinsPopupDataProvider _endFreeSpinsPopupDataProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly ISlotSupportedDynamicAssetTypesProvider _slotSupportedDynamicAssetTypesProvider;
        /// <summary>
        /// Holds the condition registered under "IsDynamicAssetsEnabled", resolved once in the
        /// constructor. IsSatisfied is evaluated again on every ShowPopupAsync call, so each popup
        /// sees the current state.
        /// </summary>
        private readonly ICondition _isDynamicPreloadingCompleted;

        public SeparatePopupsFreeSpinsEndNoWinButtonCloseController(IEndFreeSpinsPopupDataProvider endFreeSpinsPopupDataProvider, IMachineOpenPopupManager machineOpenPopupManager, IConditionProvider conditionProvider, IEventAggregator eventAggregator, ICurrentSlotIdStorage currentSlotIdStorage, ISlotSupportedDynamicAssetTypesProvider slotSupportedDynamicAssetTypesProvider)
        {
            _endFreeSpinsPopupDataProvider = endFreeSpinsPopupDataProvider;
            _machineOpenPopupManager = machineOpenPopupManager;
            _eventAggregator = eventAggregator;
            _currentSlotIdStorage = currentSlotIdStorage;
            _slotSupportedDynamicAssetTypesProvider = slotSupportedDynamicAssetTypesProvider;
            // The condition is looked up by a string literal rather than a FreeSpinPopupConditions
            // field, so this key must match the name it is registered under elsewhere.
            _isDynamicPreloadingCompleted = conditionProvider.GetCondition<ICondition>("IsDynamicAssetsEnabled");
        }

        /// <summary>
        /// Completes only after the chosen popup's open task completes, so callers awaiting this
        /// method wait for the whole popup. If the awaited open throws, neither message below is
        /// sent.
        /// </summary>
        public async Task ShowPopupAsync(CancellationToken token)
        {
            // The data is read before any await, so it reflects the provider's state at the moment
            // the popup is requested, not after the support check.
            EndFreeSpinsPopupDto dto = _endFreeSpinsPopupDataProvider.GetPopupData();
            // The dynamic path needs two tests. If this first one fails, the async support lookup
            // below is skipped entirely and the fixed popup is used.
            bool useDynamicAssets = _isDynamicPreloadingCompleted.IsSatisfied();
            if (useDynamicAssets)
            {
                // Asks whether the current slot id supports the end popup asset type, passed as
                // the enum's string form. A false result here also falls back to the fixed popup.
                useDynamicAssets = await _slotSupportedDynamicAssetTypesProvider.IsAssetSupportedAsync(_currentSlotIdStorage.CurrentSlotId, SlotDynamicAssetType.FreeSpinsEndPopup.String());
            }

            if (useDynamicAssets)
            {
                // The dynamic popup shares one controller type across all the end variants in this
                // document, so the button or auto close behaviour of the fixed popups does not
                // apply on this path.
                await _machineOpenPopupManager.OpenPopupAsync<DynamicAssetsFreeSpinsEndPopupController, EndFreeSpinsPopupDto, Unit>(dto, token, BlockingActionCommandType.FreeSpinsEndPopup, true, BlockingActionSource.Machine);
            }
            else
            {
                // Fixed popup for the no-win case, opened with the same command type, flag and
                // source as the dynamic path, so only the popup controller type differs.
                await _machineOpenPopupManager.OpenPopupAsync<SeparatePopupsFreeSpinsEndNoWinPopupButtonCloseController, EndFreeSpinsPopupDto, Unit>(dto, token, BlockingActionCommandType.FreeSpinsEndPopup, true, BlockingActionSource.Machine);
            }

            // PopupIsClosed is sent before Ended, so subscribers to both see the popup closed
            // before the free spins mode is reported finished.
            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            _eventAggregator.SendMessage<FreeSpinsEvents.Ended>();
        }
    }
}

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End
{
    /// <summary>
    /// Ends free spins that produced a win, using a fixed popup that closes on its own when dynamic
    /// assets are not chosen.
    /// </summary>
    public class SeparatePopupsFreeSpinsEndWinAutoCloseController : IFreeSpinEndWinPopupController
    {
        private readonly IEndFreeSpinsPopupDataProvider _endFreeSpinsPopupDataProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly ISlotSupportedDynamicAssetTypesProvider _slotSupportedDynamicAssetTypesProvider;
        private readonly ICondition _isDynamicPreloadingCompleted;

        public SeparatePopupsFreeSpinsEndWinAutoCloseController(IEndFreeSpinsPopupDataProvider endFreeSpinsPopupDataProvider, IMachineOpenPopupManager machineOpenPopupManager, IConditionProvider conditionProvider, IEventAggregator eventAggregator, ICurrentSlotIdStorage currentSlotIdStorage, ISlotSupportedDynamicAssetTypesProvider slotSupportedDynamicAssetTypesProvider)
        {
            _endFreeSpinsPopupDataProvider = endFreeSpinsPopupDataProvider;
            _machineOpenPopupManager = machineOpenPopupManager;
            _eventAggregator = eventAggregator;
            _currentSlotIdStorage = currentSlotIdStorage;
            _slotSupportedDynamicAssetTypesProvider = slotSupportedDynamicAssetTypesProvider;
            _isDynamicPreloadingCompleted = conditionProvider.GetCondition<ICondition>("IsDynamicAssetsEnabled");
        }

        /// <summary>
        /// Same two-step choice as the other end controllers: the dynamic popup is used only if the
        /// "IsDynamicAssetsEnabled" condition holds and the slot supports the FreeSpinsEndPopup
        /// asset type.
        /// </summary>
        public async Task ShowPopupAsync(CancellationToken token)
        {
            EndFreeSpinsPopupDto dto = _endFreeSpinsPopupDataProvider.GetPopupData();
            bool useDynamicAssets = _isDynamicPreloadingCompleted.IsSatisfied();
            if (useDynamicAssets)
            {
                useDynamicAssets = await _slotSupportedDynamicAssetTypesProvider.IsAssetSupportedAsync(_currentSlotIdStorage.CurrentSlotId, SlotDynamicAssetType.FreeSpinsEndPopup.String());
            }

            if (useDynamicAssets)
            {
                await _machineOpenPopupManager.OpenPopupAsync<DynamicAssetsFreeSpinsEndPopupController, EndFreeSpinsPopupDto, Unit>(dto, token, BlockingActionCommandType.FreeSpinsEndPopup, true, BlockingActionSource.Machine);
            }
            else
            {
                // The fixed win popup with automatic closing. The await still returns only when
                // that popup's open task completes.
                await _machineOpenPopupManager.OpenPopupAsync<SeparatePopupsFreeSpinsEndWinPopupAutoCloseController, EndFreeSpinsPopupDto, Unit>(dto, token, BlockingActionCommandType.FreeSpinsEndPopup, true, BlockingActionSource.Machine);
            }

            // Both messages follow the popup in a fixed order, and each win and no-win end
            // controller sends the same pair.
            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            _eventAggregator.SendMessage<FreeSpinsEvents.Ended>();
        }
    }
}

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End
{
    /// <summary>
    /// Win variant of the end flow whose fixed popup both closes on its own and offers a button.
    /// </summary>
    public class SeparatePopupsFreeSpinsEndWinAutoCloseWithButtonController : IFreeSpinEndWinPopupController
    {
        private readonly IEndFreeSpinsPopupDataProvider _endFreeSpinsPopupDataProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly ISlotSupportedDynamicAssetTypesProvider _slotSupportedDynamicAssetTypesProvider;
        private readonly ICondition _isDynamicPreloadingCompleted;

        public SeparatePopupsFreeSpinsEndWinAutoCloseWithButtonController(IEndFreeSpinsPopupDataProvider endFreeSpinsPopupDataProvider, IMachineOpenPopupManager machineOpenPopupManager, IConditionProvider conditionProvider, IEventAggregator eventAggregator, ICurrentSlotIdStorage currentSlotIdStorage, ISlotSupportedDynamicAssetTypesProvider slotSupportedDynamicAssetTypesProvider)
        {
            _endFreeSpinsPopupDataProvider = endFreeSpinsPopupDataProvider;
            _machineOpenPopupManager = machineOpenPopupManager;
            _eventAggregator = eventAggregator;
            _currentSlotIdStorage = currentSlotIdStorage;
            _slotSupportedDynamicAssetTypesProvider = slotSupportedDynamicAssetTypesProvider;
            _isDynamicPreloadingCompleted = conditionProvider.GetCondition<ICondition>("IsDynamicAssetsEnabled");
        }

        /// <summary>
        /// The dynamic asset check and the messages match the other end controllers; only the fixed
        /// popup type chosen on the fallback path differs.
        /// </summary>
        public async Task ShowPopupAsync(CancellationToken token)
        {
            EndFreeSpinsPopupDto dto = _endFreeSpinsPopupDataProvider.GetPopupData();
            bool useDynamicAssets = _isDynamicPreloadingCompleted.IsSatisfied();
            if (useDynamicAssets)
            {
                useDynamicAssets = await _slotSupportedDynamicAssetTypesProvider.IsAssetSupportedAsync(_currentSlotIdStorage.CurrentSlotId, SlotDynamicAssetType.FreeSpinsEndPopup.String());
            }

            if (useDynamicAssets)
            {
                await _machineOpenPopupManager.OpenPopupAsync<DynamicAssetsFreeSpinsEndPopupController, EndFreeSpinsPopupDto, Unit>(dto, token, BlockingActionCommandType.FreeSpinsEndPopup, true, BlockingActionSource.Machine);
            }
            else
            {
                // Fallback fixed popup, used when the condition fails or the slot does not support
                // the end popup asset type.
                await _machineOpenPopupManager.OpenPopupAsync<SeparatePopupsFreeSpinsEndWinPopupAutoCloseWithButtonController, EndFreeSpinsPopupDto, Unit>(dto, token, BlockingActionCommandType.FreeSpinsEndPopup, true, BlockingActionSource.Machine);
            }

            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            _eventAggregator.SendMessage<FreeSpinsEvents.Ended>();
        }
    }
}

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End
{
    /// <summary>
    /// Win variant of the end flow whose fixed popup waits for a button press to close.
    /// </summary>
    public class SeparatePopupsFreeSpinsEndWinButtonCloseController : IFreeSpinEndWinPopupController
    {
        private readonly IEndFreeSpinsPopupDataProvider _endFreeSpinsPopupDataProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly ISlotSupportedDynamicAssetTypesProvider _slotSupportedDynamicAssetTypesProvider;
        private readonly ICondition _isDynamicPreloadingCompleted;

        public SeparatePopupsFreeSpinsEndWinButtonCloseController(IEndFreeSpinsPopupDataProvider endFreeSpinsPopupDataProvider, IMachineOpenPopupManager machineOpenPopupManager, IConditionProvider conditionProvider, IEventAggregator eventAggregator, ICurrentSlotIdStorage currentSlotIdStorage, ISlotSupportedDynamicAssetTypesProvider slotSupportedDynamicAssetTypesProvider)
        {
            _endFreeSpinsPopupDataProvider = endFreeSpinsPopupDataProvider;
            _machineOpenPopupManager = machineOpenPopupManager;
            _eventAggregator = eventAggregator;
            _currentSlotIdStorage = currentSlotIdStorage;
            _slotSupportedDynamicAssetTypesProvider = slotSupportedDynamicAssetTypesProvider;
            _isDynamicPreloadingCompleted = conditionProvider.GetCondition<ICondition>("IsDynamicAssetsEnabled");
        }

        /// <summary>
        /// For example, if the condition holds but IsAssetSupportedAsync returns false for the
        /// current slot, the button-close popup below opens rather than the dynamic one.
        /// </summary>
        public async Task ShowPopupAsync(CancellationToken token)
        {
            EndFreeSpinsPopupDto dto = _endFreeSpinsPopupDataProvider.GetPopupData();
            bool useDynamicAssets = _isDynamicPreloadingCompleted.IsSatisfied();
            if (useDynamicAssets)
            {
                useDynamicAssets = await _slotSupportedDynamicAssetTypesProvider.IsAssetSupportedAsync(_currentSlotIdStorage.CurrentSlotId, SlotDynamicAssetType.FreeSpinsEndPopup.String());
            }

            if (useDynamicAssets)
            {
                await _machineOpenPopupManager.OpenPopupAsync<DynamicAssetsFreeSpinsEndPopupController, EndFreeSpinsPopupDto, Unit>(dto, token, BlockingActionCommandType.FreeSpinsEndPopup, true, BlockingActionSource.Machine);
            }
            else
            {
                // Button-close fixed popup for a winning end. The Ended message is not sent until
                // this popup's open task completes.
                await _machineOpenPopupManager.OpenPopupAsync<SeparatePopupsFreeSpinsEndWinPopupButtonCloseController, EndFreeSpinsPopupDto, Unit>(dto, token, BlockingActionCommandType.FreeSpinsEndPopup, true, BlockingActionSource.Machine);
            }

            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            _eventAggregator.SendMessage<FreeSpinsEvents.Ended>();
        }
    }
}

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers.MultipleStates
{
    /// <summary>
    /// Ends free spins with a single popup type that handles both win and no-win results,
    /// implementing the general end controller interface rather than the separate win and no-win
    /// ones.
    /// </summary>
    [Obsolete("Dont use in new machines, its only for backward compatibility to old structure. Use SeparatePopups structure instead")]
    public class MultipleStatesFreeSpinsEndController : IFreeSpinEndPopupController
    {
        private readonly IEndFreeSpinsPopupDataProvider _endFreeSpinsPopupDataProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly ISlotSupportedDynamicAssetTypesProvider _slotSupportedDynamicAssetTypesProvider;
        private readonly ICondition _isDynamicPreloadingCompleted;

        public MultipleStatesFreeSpinsEndController(IEndFreeSpinsPopupDataProvider endFreeSpinsPopupDataProvider, IMachineOpenPopupManager machineOpenPopupManager, IConditionProvider conditionProvider, IEventAggregator eventAggregator, ICurrentSlotIdStorage currentSlotIdStorage, ISlotSupportedDynamicAssetTypesProvider slotSupportedDynamicAssetTypesProvider)
        {
            _endFreeSpinsPopupDataProvider = endFreeSpinsPopupDataProvider;
            _machineOpenPopupManager = machineOpenPopupManager;
            _eventAggregator = eventAggregator;
            _currentSlotIdStorage = currentSlotIdStorage;
            _slotSupportedDynamicAssetTypesProvider = slotSupportedDynamicAssetTypesProvider;
            _isDynamicPreloadingCompleted = conditionProvider.GetCondition<ICondition>("IsDynamicAssetsEnabled");
        }

        /// <summary>
        /// The flow is the same as the separate popup end controllers: condition, slot support
        /// check, one awaited popup, then PopupIsClosed followed by Ended.
        /// </summary>
        public async Task ShowPopupAsync(CancellationToken token)
        {
            EndFreeSpinsPopupDto dto = _endFreeSpinsPopupDataProvider.GetPopupData();
            bool useDynamicAssets = _isDynamicPreloadingCompleted.IsSatisfied();
            if (useDynamicAssets)
            {
                useDynamicAssets = await _slotSupportedDynamicAssetTypesProvider.IsAssetSupportedAsync(_currentSlotIdStorage.CurrentSlotId, SlotDynamicAssetType.FreeSpinsEndPopup.String());
            }

            if (useDynamicAssets)
            {
                await _machineOpenPopupManager.OpenPopupAsync<DynamicAssetsFreeSpinsEndPopupController, EndFreeSpinsPopupDto, Unit>(dto, token, BlockingActionCommandType.FreeSpinsEndPopup, true, BlockingActionSource.Machine);
            }
            else
            {
                // The multiple states end popup receives the same EndFreeSpinsPopupDto as the
                // dynamic popup, so that dto has to carry what either popup shows.
                await _machineOpenPopupManager.OpenPopupAsync<MultipleStatesFreeSpinsEndPopupController, EndFreeSpinsPopupDto, Unit>(dto, token, BlockingActionCommandType.FreeSpinsEndPopup, true, BlockingActionSource.Machine);
            }

            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            _eventAggregator.SendMessage<FreeSpinsEvents.Ended>();
        }
    }
}

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers.MultipleStates
{
    /// <summary>
    /// Shows the retrigger popup for the multiple states structure, with data from the start popup
    /// provider.
    /// </summary>
    [Obsolete("Dont use in new machines, its only for backward compatibility to old structure. Use SeparatePopups structure instead")]
    public class MultipleStatesFreeSpinsReTriggerController : IFreeSpinReTriggerPopupController
    {
        private readonly IStartFreeSpinsPopupDataProvider _dataProvider;
        private readonly IMachineOpenPopupManager _popupManager;

        public MultipleStatesFreeSpinsReTriggerController(IStartFreeSpinsPopupDataProvider dataProvider, IMachineOpenPopupManager popupManager)
        {
            _dataProvider = dataProvider;
            _popupManager = popupManager;
        }

        /// <summary>
        /// Returns the open task directly, with no dynamic asset check and no messages afterwards.
        /// Any Started or PopupIsClosed message for a retrigger therefore has to come from
        /// somewhere else.
        /// </summary>
        public Task ShowPopupAsync(CancellationToken token)
        {
            // Uses the start popup command type and StartFreeSpinsPopupDto, so a retrigger is
            // opened as a start popup as far as the popup manager is concerned.
            return _popupManager.OpenPopupAsync<MultipleStatesFreeSpinsReTriggerPopupController, StartFreeSpinsPopupDto, Unit>(_dataProvider.GetPopupData(), token, BlockingActionCommandType.FreeSpinsStartPopup, true, BlockingActionSource.Machine);
        }
    }
}

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers.MultipleStates
{
    /// <summary>
    /// Shows the start popup for the multiple states structure and then reports the start of free
    /// spins with counts taken from both the popup data and the spin response.
    /// </summary>
    [Obsolete("Dont use in new machines, its only for backward compatibility to old structure. Use SeparatePopups structure instead")]
    public class MultipleStatesFreeSpinsStartController : IFreeSpinStartPopupController
    {
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        /// <summary>
        /// Supplies the current spin response, whose total free spins and mode id go into the
        /// Started message.
        /// </summary>
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly ISlotSupportedDynamicAssetTypesProvider _slotSupportedDynamicAssetTypesProvider;
        private readonly IStartFreeSpinsPopupDataProvider _dataProvider;
        private readonly ICondition _isDynamicPreloadingCompleted;

        public MultipleStatesFreeSpinsStartController(IMachineOpenPopupManager machineOpenPopupManager, IResponseProvider<SpinResponse> responseProvider, IEventAggregator eventAggregator, IConditionProvider conditionProvider, ICurrentSlotIdStorage currentSlotIdStorage, ISlotSupportedDynamicAssetTypesProvider slotSupportedDynamicAssetTypesProvider, IStartFreeSpinsPopupDataProvider dataProvider)
        {
            _machineOpenPopupManager = machineOpenPopupManager;
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
            _currentSlotIdStorage = currentSlotIdStorage;
            _slotSupportedDynamicAssetTypesProvider = slotSupportedDynamicAssetTypesProvider;
            _dataProvider = dataProvider;
            _isDynamicPreloadingCompleted = conditionProvider.GetCondition<ICondition>("IsDynamicAssetsEnabled");
        }

        /// <summary>
        /// The Started message combines values from two sources: the previous and current counts
        /// come from the dto, and the total and mode id come from the spin response.
        /// </summary>
        public async Task ShowPopupAsync(CancellationToken token)
        {
            // The response is read before the popup is awaited, so the Started message uses the
            // response that was current when the popup was requested, even if the provider's value
            // changes while the popup is open.
            SpinResponse current = _responseProvider.Current;
            StartFreeSpinsPopupDto dto = _dataProvider.GetPopupData();
            bool useDynamicAssets = _isDynamicPreloadingCompleted.IsSatisfied();
            if (useDynamicAssets)
            {
                // Checks support for the start popup asset type, not the end type used by the end
                // controllers.
                useDynamicAssets = await _slotSupportedDynamicAssetTypesProvider.IsAssetSupportedAsync(_currentSlotIdStorage.CurrentSlotId, SlotDynamicAssetType.FreeSpinsStartPopup.String());
            }

            if (useDynamicAssets)
            {
                await _machineOpenPopupManager.OpenPopupAsync<DynamicAssetsFreeSpinsStartPopupController, StartFreeSpinsPopupDto, Unit>(dto, token, BlockingActionCommandType.FreeSpinsStartPopup, true, BlockingActionSource.Machine);
            }
            else
            {
                await _machineOpenPopupManager.OpenPopupAsync<MultipleStatesFreeSpinsStartPopupController, StartFreeSpinsPopupDto, Unit>(dto, token, BlockingActionCommandType.FreeSpinsStartPopup, true, BlockingActionSource.Machine);
            }

            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            // Started is sent only after the popup completes, with values in this order:
            // dto.PreviousFreeSpinsCount, current.TotalFreeSpins, dto.CurrentFreeSpinsCount and
            // current.freeSpinModeId. For example, a dto with previous 0 and current 10 plus a
            // response with total 10 gives Started(0, 10, 10, modeId).
            _eventAggregator.SendMessage(new FreeSpinsEvents.Started(dto.PreviousFreeSpinsCount, current.TotalFreeSpins, dto.CurrentFreeSpinsCount, current.freeSpinModeId));
        }
    }
}

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers.Common
{
    /// <summary>
    /// Wraps a start controller and a retrigger controller behind the start interface, so callers
    /// ask for a start popup and get a retrigger popup when free spins are already running.
    /// </summary>
    public class FreeSpinsStartReTriggerPopupControllerDecorator : IFreeSpinStartPopupController
    {
        private readonly IFreeSpinReTriggerPopupController _fsReTriggerController;
        private readonly IFreeSpinStartPopupController _fsStartPopupController;
        private readonly ICondition _isFreeSpinsReTrigger;

        public FreeSpinsStartReTriggerPopupControllerDecorator(IConditionProvider conditionProvider, IFreeSpinReTriggerPopupController fsReTriggerController, IFreeSpinStartPopupController fsStartPopupController)
        {
            _fsReTriggerController = fsReTriggerController;
            _fsStartPopupController = fsStartPopupController;
            // Uses the shared constant, so this lookup and the registrar below use the same key.
            _isFreeSpinsReTrigger = conditionProvider.GetCondition<ICondition>(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup);
        }

        /// <summary>
        /// Evaluates the condition on each call, so the same decorator instance can show either
        /// popup depending on the responses at that time.
        /// </summary>
        public Task ShowPopupAsync(CancellationToken token)
        {
            // The condition is true when the previous response had more than zero free spins. For
            // example, previous CurrentFreeSpins of 3 goes to the retrigger controller, while 0 or
            // no previous response goes to the start controller.
            if (!_isFreeSpinsReTrigger.IsSatisfied())
            {
                return _fsStartPopupController.ShowPopupAsync(token);
            }

            return _fsReTriggerController.ShowPopupAsync(token);
        }
    }
}

namespace TelmeRia.Shared.Popups.FreeSpins.Conditions
{
    /// <summary>
    /// Names under which the free spin popup conditions are registered and looked up in the
    /// condition provider.
    /// </summary>
    public class FreeSpinPopupConditions
    {
        public FreeSpinPopupConditions() { }
        /// <summary>
        /// Key for the check of whether a start popup applies; registered in
        /// FreeSpinPopupsConditionRegistrar.
        /// </summary>
        public static string StartFreeSpinsPopupValidation = "StartFreeSpinsPopupValidation";
        /// <summary>
        /// Key read by FreeSpinsStartReTriggerPopupControllerDecorator to choose between its
        /// retrigger and start controllers.
        /// </summary>
        public static string ReTriggerFreeSpinsPopup = "ReTriggerFreeSpinsPopup";
        /// <summary>
        /// Key for the check of whether a free spins end had a win amount.
        /// </summary>
        public static string EndFreeSpinsWinPopup = "EndFreeSpinsWinPopup";
    }
}

namespace TelmeRia.Shared.Popups.FreeSpins.Conditions
{
    /// <summary>
    /// Registers the three free spin popup conditions, each evaluated against the current and
    /// previous spin responses from one response provider.
    /// </summary>
    public class FreeSpinPopupsConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public FreeSpinPopupsConditionRegistrar(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// Each condition is wrapped with the response provider, so the predicates receive the
        /// current and previous responses when the condition is evaluated, not at registration.
        /// </summary>
        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // True only when the current scatter type is neither "MINI_GAME" nor "PAYING" and a
            // previous response exists. For example, a current ScatterType of "PAYING" gives false
            // whatever the previous response is. The scatter type is read from current without a
            // null test.
            conditionProvider.RegisterCondition(FreeSpinPopupConditions.StartFreeSpinsPopupValidation,
                new ResponseFuncCondition<SpinResponse>((current, previous) =>
                        current.ScatterType != "MINI_GAME" && current.ScatterType != "PAYING" && previous != null)
                    .WrapWithProvider(_responseProvider));

            // True when a previous response exists and its CurrentFreeSpins is above zero; the
            // current response is not read. The null test comes first, so the count is read only
            // when previous is not null.
            conditionProvider.RegisterCondition(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup,
                new ResponseFuncCondition<SpinResponse>((current, previous) =>
                        previous != null && previous.CurrentFreeSpins > 0)
                    .WrapWithProvider(_responseProvider));

            // True when a current response exists and its FreeSpinsAmount is above zero, compared
            // as a double. For example, an amount of 0.0 gives false and 12.5 gives true. The
            // previous response is not read.
            conditionProvider.RegisterCondition(FreeSpinPopupConditions.EndFreeSpinsWinPopup,
                new ResponseFuncCondition<SpinResponse>((current, previous) =>
                        current != null && current.FreeSpinsAmount > 0d)
                    .WrapWithProvider(_responseProvider));
        }
    }
}

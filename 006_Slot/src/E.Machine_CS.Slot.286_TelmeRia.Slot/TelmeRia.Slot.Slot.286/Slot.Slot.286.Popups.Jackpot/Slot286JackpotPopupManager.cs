/*
 * Decides for a jackpot key whether a popup should appear and, if so, plays the panel animation
 * and then opens the popup. The key is an index into the config's list of progressive ids. The
 * state for that id is read from the latest spin response, or from the start-game response's spin
 * when no spin response is current. The JackpotWin condition decides whether that state counts as
 * a win. Only then do the panel animation and the blocking popup run, in that order.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot286.Jackpot;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Animation;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Monosyne;
using Slots.Common.API.Model.Machine;
using Slots.Common.BlockingAction;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot286.Popups.Jackpot
{
    public class Slot286JackpotPopupManager
    {
        private readonly Slot286JackpotConfig _jackpotConfig;
        private readonly JackpotPanelItemAnimationController _jackpotPanelControl;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly ICondition<ProgressiveState> _winCondition;

        /// <summary>
        /// When the provider's current response is null, the spin response carried by the
        /// start-game response is used instead.
        /// </summary>
        private SpinResponse LastResponse => _responseProvider.Current
                                             ?? _startGameResponseProvider.Response.SpinResponse;

        public Slot286JackpotPopupManager(IMachineOpenPopupManager machineOpenPopupManager,
            IStartGameResponseProvider startGameResponseProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider,
            Slot286JackpotConfig jackpotConfig,
            JackpotPanelItemAnimationController jackpotPanelControl)
        {
            _machineOpenPopupManager = machineOpenPopupManager;
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
            _jackpotConfig = jackpotConfig;
            _jackpotPanelControl = jackpotPanelControl;
            // The condition is fetched once by name and judges a single ProgressiveState, not the
            // whole response.
            _winCondition = conditionProvider.GetGenericCondition<ProgressiveState>("JackpotWin");
        }

        public async Task ShowPopupAsync(int key, CancellationToken token)
        {
            // key must be a valid index into JackpotProgressiveIds, or the indexer throws. If the
            // response holds no state for that progressive id, nothing is shown.
            if (!LastResponse.TryGetProgressiveState(_jackpotConfig.JackpotProgressiveIds[key],
                out ProgressiveState state))
                return;

            if (_winCondition.IsSatisfied(state))
            {
                // The panel animation is awaited first, so the popup opens only after it finishes.
                await _jackpotPanelControl.AnimAsync(key, token);
                // The same key becomes JackpotMode, which the controller turns into a state event.
                // For example, key 2 gives "win_2".
                var jackpotDto = new Slot286JackpotDto(key);
                // The popup is opened as a JackpotPopup blocking action with the machine as its
                // source, and the call waits for that action to finish.
                await _machineOpenPopupManager.OpenPopupAsync<Slot286JackpotPopupController<Slot286JackpotPopup>,
                    Slot286JackpotDto, Unit>(jackpotDto,
                    token,
                    BlockingActionCommandType.JackpotPopup,
                    false,
                    BlockingActionSource.Machine);
            }
        }
    }
}

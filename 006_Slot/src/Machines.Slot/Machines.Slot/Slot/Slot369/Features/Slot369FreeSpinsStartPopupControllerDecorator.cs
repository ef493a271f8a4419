/*
 * Chooses which popup opens when free spins start and returns the task that finishes when that
 * popup is done. The retrigger condition is checked first, so a retrigger goes to the wrapped
 * FreeSpinsStartReTriggerPopupControllerDecorator even when a bonus condition also holds. If there
 * is no retrigger, barn, windmill and hefty hen are tested in that order and the first one
 * satisfied wins. If none holds, the wrapped controller is used as well. Each bonus branch opens
 * the same Slot369BonusPopupController through the popup manager and differs only in the bonus
 * type object it passes as the parameter.
 */
using TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.Common;
using TelmeRia.Slot.Slot.Slot369.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.Features.BarnBonus;
using TelmeRia.Slot.Slot.Slot369.Features.BarnBonus.Popup;
using TelmeRia.Slot.Slot.Slot369.StateMachine;
using Slots.Common.BlockingAction;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.Features
{
    public class Slot369FreeSpinsStartPopupControllerDecorator : ISlot369FreeSpinStartPopupController
    {
        private readonly FreeSpinsStartReTriggerPopupControllerDecorator _fsStartPopupController;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;

        private readonly ICondition _isBarnBonusCondition;
        private readonly ICondition _isWindMillBonusCondition;
        private readonly ICondition _isHeftyHenBonusCondition;
        private readonly ICondition _isFreeSpinsReTriggerCondition;

        public Slot369FreeSpinsStartPopupControllerDecorator(
            FreeSpinsStartReTriggerPopupControllerDecorator fsStartPopupController,
            IMachineOpenPopupManager machineOpenPopupManager,
            IConditionProvider conditionProvider)
        {
            _fsStartPopupController = fsStartPopupController;
            _machineOpenPopupManager = machineOpenPopupManager;

            // The four conditions are looked up by key once, at construction; ShowPopupAsync only
            // queries them.
            _isBarnBonusCondition = conditionProvider.GetCondition<ICondition>(Slot369ConditionConstants.IS_BARN_BONUS_FEATURE);
            _isWindMillBonusCondition = conditionProvider.GetCondition<ICondition>(Slot369ConditionConstants.IS_WIND_MILL_FEATURE);
            _isHeftyHenBonusCondition = conditionProvider.GetCondition<ICondition>(Slot369ConditionConstants.IS_HEFTY_HEN_FEATURE);
            _isFreeSpinsReTriggerCondition = conditionProvider.GetCondition<ICondition>(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup);
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            // Order matters here. Moving a bonus check above this one would let a retrigger that
            // also satisfies a bonus condition show the bonus popup instead.
            if (_isFreeSpinsReTriggerCondition.IsSatisfied())
            {
                return _fsStartPopupController.ShowPopupAsync(token);
            }

            if (_isBarnBonusCondition.IsSatisfied())
            {
                return ShowBarnBonusPopupAsync(token);
            }

            if (_isWindMillBonusCondition.IsSatisfied())
            {
                return ShowWindMillBonusPopupAsync(token);
            }

            if (_isHeftyHenBonusCondition.IsSatisfied())
            {
                return ShowHeftyHenPopupAsync(token);
            }

            // Fallback for when neither a retrigger nor any of the three bonuses applies.
            return _fsStartPopupController.ShowPopupAsync(token);
        }

        /// <summary>
        /// The three Show*PopupAsync methods are identical except for the bonus type. All of them
        /// use FreeSpinsPopupOpened as the blocking-action command type and return the manager's
        /// task unchanged.
        /// </summary>
        private Task ShowWindMillBonusPopupAsync(CancellationToken token)
        {
            Slot369WinMillBonusType bonus = new Slot369WinMillBonusType();

            // The type arguments name the controller to open, the parameter type and the result
            // type Monosyne.Unit. The bonus object is the parameter, matching the
            // ISlot369BonusType that the controller's constructor takes.
            return _machineOpenPopupManager.OpenPopupAsync<Slot369BonusPopupController, ISlot369BonusType, Monosyne.Unit>(
                parameters: bonus,
                token: token, 
                commandType: BlockingActionCommandType.FreeSpinsPopupOpened);
        }

        private Task ShowBarnBonusPopupAsync(CancellationToken token)
        {
            Slot369BarnBonusType bonus = new Slot369BarnBonusType();

            return _machineOpenPopupManager.OpenPopupAsync<Slot369BonusPopupController, ISlot369BonusType, Monosyne.Unit>(
                parameters: bonus,
                token: token,
                commandType: BlockingActionCommandType.FreeSpinsPopupOpened);
        }

        private Task ShowHeftyHenPopupAsync(CancellationToken token)
        {
            Slot369HeftyHenBonusType bonus = new Slot369HeftyHenBonusType();

            return _machineOpenPopupManager.OpenPopupAsync<Slot369BonusPopupController, ISlot369BonusType, Monosyne.Unit>(
                parameters: bonus,
                token: token,
                commandType: BlockingActionCommandType.FreeSpinsPopupOpened);
        }
    }
}

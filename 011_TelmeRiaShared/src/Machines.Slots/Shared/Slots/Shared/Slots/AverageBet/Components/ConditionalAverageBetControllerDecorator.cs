/*
 * Average bet controller decorator that forwards SetAverageBet only while the injected condition
 * holds and always forwards SetLastBet unchanged.
 */
using TelmeRia.Core.Conditions;

namespace TelmeRia.Shared.Slot.AverageBet
{
    /// <summary>
    /// Декоратор, который будет преобразовывать наборы команд в зависимости от условий
    /// </summary>
    public class ConditionalAverageBetControllerDecorator : IAverageBetController
    {
        private readonly IAverageBetController _betController;
        private readonly ICondition _setAverageBetCondition;

        public ConditionalAverageBetControllerDecorator(IAverageBetController betController,
            ICondition condition)
        {
            _betController = betController;
            _setAverageBetCondition = condition;
        }

        public void SetAverageBet()
        {
            // When the condition fails, the call is dropped and nothing else is called instead.
            if (_setAverageBetCondition.IsSatisfied())
            {
                _betController.SetAverageBet();
            }
        }

        public void SetLastBet()
        {
            _betController.SetLastBet();
        }
    }
}

/*
 * Plays the dragon "show" animation only when the "IsWhiteReSpins" condition holds and otherwise
 * completes at once; Default always resets the node. The condition is fetched once in the
 * constructor and checked on every call.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins
{
    public class Slot356DragonAnimationController
    {
        private readonly Slot356DragonAnimationUiController _uiController;
        private readonly ICondition _isWhiteRs;
        
        public Slot356DragonAnimationController(IConditionProvider conditionProvider, Slot356DragonAnimationUiController uiController)
        {
            _uiController = uiController;
            _isWhiteRs = conditionProvider.GetCondition<ICondition>("IsWhiteReSpins");
        }
        
        public Task ShowAsync(CancellationToken token)
        {
            // A completed task lets callers await either way.
            return _isWhiteRs.IsSatisfied() ? _uiController.ShowAsync(token) : Task.CompletedTask;
        }

        public void Default()
        {
            _uiController.Default();
        }
    }
}

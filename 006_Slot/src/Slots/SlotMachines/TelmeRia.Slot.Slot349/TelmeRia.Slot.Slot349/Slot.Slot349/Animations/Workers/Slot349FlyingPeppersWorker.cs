/*
 * Runs the flying-peppers feature after a spin only when three conditions hold: a wild is on the
 * reels, the current and previous responses count as base game, and free spins are not ending. If
 * any of these fails, DoWorkAsync returns an already completed task and the facade is not called.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers;

namespace TelmeRia.Slot.Slot.Slot349.Animations.Workers
{
    public class Slot349FlyingPeppersWorker : IWorker
    {
        private readonly Slot349FlyingPeppersFacade _flyingPeppersFacade;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ICondition _isWildOnReels;
        private readonly IResponseCondition<SpinResponse> _isBaseGame;
        private readonly ICondition _isFreeSpinsEnd;

        public Slot349FlyingPeppersWorker(
            Slot349FlyingPeppersFacade flyingPeppersFacade,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider)
        {
            _flyingPeppersFacade = flyingPeppersFacade;
            _responseProvider = responseProvider;
            // All three conditions are looked up by key once, at construction, and reused on every
            // spin.
            _isWildOnReels = conditionProvider.GetCondition<ICondition>("IsAnyWildOnReels");
            _isBaseGame = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsBaseGame");
            _isFreeSpinsEnd = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd");
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            if (!IsFlyingPeppersSatisfied())
            {
                return Task.CompletedTask;
            }

            return _flyingPeppersFacade.ExecuteAsync(token);
        }

        private bool IsFlyingPeppersSatisfied()
        {
            // The checks run left to right and short-circuit, so the base-game and free-spins-end
            // conditions are evaluated only when a wild is present.
            return _isWildOnReels.IsSatisfied()
                   && _isBaseGame.IsSatisfied(_responseProvider.Current, _responseProvider.Previous)
                   && !_isFreeSpinsEnd.IsSatisfied();
        }
    }
}

/*
 * Marks the current spin response as a scatter result on the spin that starts free spins but comes
 * before they are running. Later steps that read IsScatter then see it set; in any other state the
 * response is left untouched.
 */
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot276.FreeSpins
{
    public class Slot276FreeSpinsNextWorker : IWorker
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ICondition _isFreeSpinsStart;
        private readonly ICondition _isFreeSpinsNow;

        public Slot276FreeSpinsNextWorker(IResponseProvider<SpinResponse> responseProvider, 
            IConditionProvider conditionProvider)
        {
            _responseProvider = responseProvider;
            _isFreeSpinsStart = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");;
            _isFreeSpinsNow = conditionProvider.GetCondition<ICondition>("IsFreeSpinsNow");;
        }

        public Task DoWorkAsync(System.Threading.CancellationToken token)
        {
            // If GetInverted is a plain negation, the double negative reads as "IsFreeSpinsStart
            // holds and IsFreeSpinsNow does not".
            if (!_isFreeSpinsNow.IsSatisfied() && !_isFreeSpinsStart.GetInverted().IsSatisfied())
            {
                _responseProvider.Current.IsScatter = true;
            }
            
            return Task.CompletedTask;
        }
    }
}

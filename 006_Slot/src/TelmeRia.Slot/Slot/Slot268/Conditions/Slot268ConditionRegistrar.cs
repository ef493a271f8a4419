/*
 * Registers two condition callbacks that read the current and previous spin responses each time
 * they are evaluated. Their results therefore follow whatever responses the provider holds at that
 * moment.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot268.Conditions
{
    /// <summary>
    /// 268's conditions: good fortune (as 269's: free spins won, re-spins or an extra win, not within the re-spins) and
    /// whether the re-spins start, go on or end.
    /// </summary>
    public class Slot268ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot268ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public void RegisterConditions(IConditionProvider provider)
        {
            provider.RegisterCondition(Slot268ConditionConstants.GoodFortune, new FuncCondition(IsGoodFortune));
            provider.RegisterCondition(Slot268ConditionConstants.IsReSpinsStartOrEndOrReSpins, new FuncCondition(IsReSpinsStartOrEndOrReSpins));
        }

        private bool IsReSpinsStartOrEndOrReSpins()
        {
            // True when the previous spin had a nonzero respin count, or when the current one has
            // a positive count. When both responses are null, the result is false.
            return (_responseProvider.Previous != null && _responseProvider.Previous.ReSpinCount != 0)
                || (_responseProvider.Current != null && _responseProvider.Current.ReSpinCount > 0);
        }

        private bool IsGoodFortune()
        {
            var current = _responseProvider.Current;
            var previous = _responseProvider.Previous;
            // Without both responses there is nothing to compare. A nonzero previous respin count
            // means the spin is within the respins, so the answer is false.
            if (current == null || previous == null || previous.ReSpinCount != 0)
            {
                return false;
            }

            // For example, total free spins rising from 5 to 10 counts, and so does any current
            // respin count above 0 or an extra win type.
            return current.TotalFreeSpins > previous.TotalFreeSpins || current.ReSpinCount > 0 || ExtraWinHelper.IsAnyExtraWin(current.WinType);
        }
    }
}

/*
 * Response condition that holds when any win line in the current response includes at least one
 * position holding the configured wild icon id. An empty WinLines collection gives false, and the
 * previous response is not used.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot293.Scatter
{
    public class Slot293WildWinLineCondition<TResponse> : IResponseCondition<TResponse>
        where TResponse : SpinResponse
    {
        private readonly int _wildIconId;
        
        public Slot293WildWinLineCondition(int wildIconId)
        {
            _wildIconId = wildIconId;
        }
        
        public bool IsSatisfied(TResponse current, TResponse previous)
        {
            return current.WinLines.Any(x => x.IconsIndexes.Any(y => current.GetIconByPosition(y) == _wildIconId));
        }
    }
}

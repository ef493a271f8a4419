using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.DataProviders;

namespace TelmeRia.Shared.Popups.ExtraWin.Conditions
{
    /// <summary>Satisfied when the last spin earned a big, mega or super win.</summary>
    public class IsExtraWin : ICondition
    {
        private readonly IExtraWinDataProvider _extraWinProvider;

        public IsExtraWin(IExtraWinDataProvider extraWinProvider)
        {
            _extraWinProvider = extraWinProvider;
        }

        public bool IsSatisfied()
        {
            return _extraWinProvider.GetWinType().IsAnyExtraWin();
        }
    }
}

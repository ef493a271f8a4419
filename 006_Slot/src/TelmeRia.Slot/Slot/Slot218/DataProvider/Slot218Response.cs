using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot218.DataProvider
{
    /// <summary>
    /// A spin response of Slot218: how many eggs of each colour are in their baskets, and what the basket of each
    /// colour pays when it is full.
    /// </summary>
    public class Slot218Response
    {
        #region Properties

        public IReadOnlyDictionary<ColoredEggsEnum, int> Progress { get; }
        public IReadOnlyDictionary<ColoredEggsEnum, double> ProgressJackpot { get; }

        #endregion

        #region .ctor

        public Slot218Response(IReadOnlyDictionary<ColoredEggsEnum, int> progress, IReadOnlyDictionary<ColoredEggsEnum, double> progressJackpot)
        {
            Progress = progress;
            ProgressJackpot = progressJackpot;
        }

        #endregion
    }
}

using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot287.Config
{
    /// <summary>
    /// Icon ids of slot 287. Regular icon ids run from the first to the last of <see cref="RegularIconIds"/>.
    /// </summary>
    public class Slot287IconsConfig
    {
        public int EmptyIconId { get; set; }
        public IList<int> RegularIconIds { get; set; } = new List<int>();
        public IList<int> CashStickyIconsIds { get; set; } = new List<int>();
        public IList<int> GiantCashIconIds { get; set; } = new List<int>();
    }
}

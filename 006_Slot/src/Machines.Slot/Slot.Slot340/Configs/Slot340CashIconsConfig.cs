/*
 * Pairs each unpaid cash icon id with a paid cash icon id by position. The constructor builds the
 * map from the two lists.
 */
namespace TelmeRia.Slot.Slot.Slot340.Configs
{
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Shared.Slot.Components.CashIcons;

    public class Slot340CashIconsConfig : IMappedPaytableCashIconsConfig
    {
        /// <summary>
        /// Gives ids 17 through 31, which are 15 values.
        /// </summary>
        public IList<int> CashIconIds { get; } = Enumerable.Range(17, 15).ToList();
        /// <summary>
        /// Gives ids 40 through 54. The count must stay equal to CashIconIds, or GenerateMap reads
        /// past the end of this list.
        /// </summary>
        public IList<int> UnpaidCashIconIds { get; } = Enumerable.Range(40, 15).ToList();
        public IDictionary<int, int> CashIconsMap { get; set; }

        public Slot340CashIconsConfig()
        {
            CashIconsMap = GenerateMap();
        }

        /// <summary>
        /// Pairs the lists by index, so 40 maps to 17, 41 to 18, and so on up to 54 mapping to 31.
        /// A duplicate unpaid id would make Add throw.
        /// </summary>
        private IDictionary<int, int> GenerateMap()
        {
            var map = new Dictionary<int, int>();

            for (int i = 0; i < CashIconIds.Count(); i++)
            {
                map.Add(UnpaidCashIconIds[i], CashIconIds[i]);
            }

            return map;
        }
    }
}

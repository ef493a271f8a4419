using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot286.CashIcons
{
    /// <summary>
    /// Slot286 coins config.
    /// </summary>
    public class Slot286CashIconsConfig
    {
        /// <summary>
        /// Gets or sets cranberry cash icons ids.
        /// </summary>
        public virtual IList<int> CashIcons { get; set; } = new List<int> { 47, 48 };

        /// <summary>
        /// Gets or sets engine index - coin anim icon pair mapping.
        /// </summary>
        public IDictionary<int, int> EnginesMapping { get; set; } = new Dictionary<int, int> { { 1, 21 }, { 3, 22 }, { 4, 21 }, { 5, 22 }, { 6, 22 }, { 7, 22 } };

        /// <summary>
        /// Gets or sets engine index - icon substitute pair mapping.
        /// </summary>
        public IDictionary<int, int> IconSubstitutesMapping { get; set; } = new Dictionary<int, int> { { 1, 13 }, { 3, 18 }, { 4, 13 }, { 5, 18 }, { 6, 18 }, { 7, 18 } };

        /// <summary>
        /// Gets or sets multiplier multiplications icons.
        /// </summary>
        public IList<int> MultiplierIcons { get; set; } = new List<int> { 21, 22 };

        /// <summary>
        /// Gets or sets multipliers - cashs icons pair mapping.
        /// </summary>
        public IList<int> Multipliers { get; set; } = new List<int> { 1, 10 };

        /// <summary>
        /// Gets or sets cranberry cash icon value prefix.
        /// </summary>
        public string PricePrefix { get; set; } = "$";

        /// <summary>
        /// Gets or sets the transform coins icon scale.
        /// </summary>
        public virtual float ScaleCashIcon { get; set; } = 0.6f;
    }
}

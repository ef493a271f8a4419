/*
 * Offer filter with a type id string, minimum and maximum values, and an equality value.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.PersonalOffer
{
    public class Filter
    {
        public string offerFilterTypeId { get; set; }

        public double minValue { get; set; }
        public double maxValue { get; set; }
        public string equalValue { get; set; }

        /// <summary>
        /// Parsed again on each read from offerFilterTypeId, with FilterType.Level passed to
        /// ParseValuedEnum as its default argument.
        /// </summary>
        public FilterType FilterType => offerFilterTypeId.ParseValuedEnum(FilterType.Level);
    }
}

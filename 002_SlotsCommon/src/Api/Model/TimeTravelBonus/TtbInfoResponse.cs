/*
 * Next bonus date plus availability flags for the bonus, re-spin and fill, and the next spin type.
 */
namespace Slots.Common.API.Model.TimeTravelBonus
{
    public class TtbInfoResponse
    {
        public long nextBonusDate { get; set; }
        public bool available { get; set; }
        public bool reSpinAvailable { get; set; }
        public TtbSpinType nextAvailableSpinType { get; set; }
        public bool fillAvailable { get; set; }
    }
}

/*
 * Response holding a single cheatApplied flag.
 */
namespace Slots.Common.API.Model.TimeTravelBonus
{
    public class TtbResetResponse
    {
        public bool cheatApplied { get; set; }
    }
}

/*
 * Response holding the integer id of a claimed bonus.
 */
namespace Slots.Common.API.Model.TimeBonus
{
    public class ClaimResponse
    {
        public int BonusId { get; set; }
    }
}

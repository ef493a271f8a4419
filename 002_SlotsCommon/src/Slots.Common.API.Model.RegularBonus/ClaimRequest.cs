namespace Slots.Common.API.Model.RegularBonus
{
    /// <summary>
    /// Claims a regular bonus of a type.
    /// </summary>
    public class ClaimRequest
    {
        public int bonusTypeId { get; set; }
    }
}

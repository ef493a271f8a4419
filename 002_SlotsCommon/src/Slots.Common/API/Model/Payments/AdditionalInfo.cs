/*
 * Flag container with a single boolean, MgapAvailable, defaulting to false.
 */
namespace Slots.Common.API.Model.Payments
{
    public class AdditionalInfo
    {
        public bool MgapAvailable { get; set; }
    }
}

/*
 * Holds the status text that marks a successful bonus collection.
 */
namespace Slots.Common.API.Model.Bonus
{
    public class CollectBonusStatusConstants
    {
        public const string Successful = "SUCCESSFUL";
    }
}

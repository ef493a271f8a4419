/*
 * Names under which VellaTixConditionRegistrar registers two of its conditions.
 */
namespace TelmeRia.Slot.Slot.VellaTix
{
    public class VellaTixConditions
    {
        public const string UpdateMaxBetCondition = "UpdateMaxBetCondition";
        public const string IsSuperFreeSpinsGame = "IsSuperFreeSpinsGame";
    }
}

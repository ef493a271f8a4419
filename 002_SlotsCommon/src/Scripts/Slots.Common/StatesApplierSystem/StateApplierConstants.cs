/*
 * String keys shared by the state applier system: apply and cancel event names and the stateName
 * property.
 */
namespace Slots.Common.StatesApplierSystem
{
    public static class StateApplierConstants
    {
        public const string StateApplyEventKey = "state.apply";

        public const string StateCancelEventKey = "state.cancel";

        public const string StateNamePropertyName = "stateName";
    }
}

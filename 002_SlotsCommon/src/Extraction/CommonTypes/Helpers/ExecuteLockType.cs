namespace Slots.Common.Helpers {
    public enum ExecuteLockType {
        // General case
        FirstAndLast = 0,

        // CoinTransfer case
        FirstOnly = 1,

        // Names other callers give the same two cases
        WaitWithCancellation = FirstAndLast,
        WaitIfLocked = FirstAndLast,
        Replace = FirstAndLast,
        Skip = FirstOnly,
        SingleExecution = FirstOnly,
        Drop = FirstOnly
    }
}

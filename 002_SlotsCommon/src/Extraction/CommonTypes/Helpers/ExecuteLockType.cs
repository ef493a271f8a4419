namespace Slots.Common.Helpers {
    public enum ExecuteLockType {
        // General case
        FirstAndLast = 0,

        // CoinTransfer case
        FirstOnly = 1
    }
}

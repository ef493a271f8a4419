namespace Slots.Common.PaymentsV2.NPS
{
    /// <summary>
    /// The NPS payments' own key-value file: the payment storage keeps the unfinished payments in it and the recover
    /// monitor the payments it still has to recover, apart from the game's settings, so that they outlive a restart.
    /// </summary>
    public class NpsFileKeyValueStorage : FileKeyValueStorage
    {
        public NpsFileKeyValueStorage(string path) : base(path)
        {
        }
    }
}

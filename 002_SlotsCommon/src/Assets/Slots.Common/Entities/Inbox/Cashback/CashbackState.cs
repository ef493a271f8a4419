namespace Slots.Common.Entities.Inbox.Cashback
{
    public enum CashbackState
    {
        /// <summary>
        /// Sate when player see promt about day cashback. Usually before 12:00 AM
        /// </summary>
        Before,

        /// <summary>
        /// Sate when player wins and see message about cashback. Usually after 12:00 AM
        /// </summary>
        During
    }
}

namespace Slots.Common.Lobby.Model.Payments
{
    public static class CurrencyType
    {
        /// <summary>
        /// US dollar
        /// </summary>
        public static int USD = 104;
    }
}

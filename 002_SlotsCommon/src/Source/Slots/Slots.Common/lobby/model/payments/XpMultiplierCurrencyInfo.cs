namespace Slots.Common.Lobby.Model.Payments
{
	public class XpMultiplierCurrencyInfo : CurrencyInfoBase
	{
		/// <summary>
		/// How long multiplier works in minutes
		/// </summary>
		public int durationInMinutes { get; set; }

		///<summary>
		/// How much times xp will be increased, using percents
		///</summary>
		public int xpMultiplier { get; set; }

		public int collectiblesPackageId { get; set; }
	}
}

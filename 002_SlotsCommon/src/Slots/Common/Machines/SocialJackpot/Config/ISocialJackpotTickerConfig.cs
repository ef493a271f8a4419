namespace Slots.Common.Machines.SocialJackpot.Config
{
	public interface ISocialJackpotTickerConfig
	{
		/// <summary>
		/// Update interval in terms of frames
		/// </summary>
		int UpdateInterval { get; }

		/// <summary>
		/// Total jackpot counting time
		/// This value is used to reach actual value as soon as possible (if it is greater than interpolation time)
		/// </summary>
		int TotalCountingTime { get; }

		/// <summary>
		/// Equal 10 - 50 randomly added each UpdateInterval
		/// Will added to counter to make it more realistic
		/// </summary>
		float FakeCounterFactor { get; }

		/// <summary>
		/// 270 per sec - the initial speed value that rapidly decrease after start
		/// Determine 'magic' of the counter; 
		/// </summary>
		float AtStartFakeCountingSpeed { get; }
	}
}

namespace Slots.Common.Network.ApiResponses
{
	public static class ApiResponseConstants
	{
		// No Error
		public const long CantMergeLimitReached = -34;
		public const long SocialNetworkAuthenticationError = -11;
		public const long ClientMustBeUpdated = -10;
		public const long GivenTokenIsInvalid = -4;
		public const long ClientCanBeUpdated = 1;
		public const long SessionError = 5005;

		//No Error
		public const long PlayingAround = -1103; //Web browser kill

		// Unknown error
		public const long SessionExpired = -1102; //OnSessionExpired // Invalid Jwt Token or Jwt Token id artificially outdated (in segmentation)
		public const long SessionTokenExpired = -1106; //OnSessionTokenExpired (Session token (segmentation) is strange for us! wtf?)

		// No Error
		public const long MultipleTab = -1101; //Override main menu

		// No Error
		public const long RestorationTokenExpired = -54;
		public const long AccountRestoredOnAnotherDevice = -55;
		public const long RestorationTokenWasUsed = -56;
		public const long RestorationTokenInvalid = -57;
		public const long RestorationTokenSameDevice = -58;
		public const long WebApplicationFirewallError = -23;

		// No Error
		public const long SessionNotValid = 1102; //OnSessionNotValid // Lantavexfix . Temporary Lantavex solution to invalidate Session

		public const long NoError = 0;

		public const long UnknownError = -1;
	}
}

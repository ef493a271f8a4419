
/*
 * Holds lobby state-name strings and the maximum instance counts for pooled lobby elements. Every
 * count here is 10.
 */
namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization
{
	/// <summary>
	/// Each state name starts with the prefix "lobby.".
	/// </summary>
	public static class LobbyV2StateConstants
	{
		public const string SpotlightStateName = "lobby.spotlight";
		public const string MyZoneStateName = "lobby.myZone";
		public const string AllSlotsStateName = "lobby.allSlots";
		public const string ExtraFunStateName = "lobby.extraFun";
	}

	public static class InstanceNumberConstants
	{
		public const int UserCenterIconsMaxNumberOfInstances = 10;
		public const int TimersMaxNumberOfInstances = 10;
		public const int ToolTipsMaxNumberOfInstances = 10;
		public const int CarouselMaxNumberOfInstances = 10;
		public const int McaMaxNumberOfInstances = 10;
		public const int SlotIconGroupsMaxNumberOfInstances = 10;
	}
}

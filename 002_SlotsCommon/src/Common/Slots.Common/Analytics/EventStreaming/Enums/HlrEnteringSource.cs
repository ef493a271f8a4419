namespace Slots.Common.Analytics.EventStreaming.Enums
{
    public enum HlrEnteringSource
    {
        /// <summary>
        /// Lobby Bottom Center Carousel Icon (HLR v1) and Lobby HLR v2 Icon. Also via deeplink (platform flow). Spain/CM.
        /// Via v3- Lite Lobby HLR Icon
        /// </summary>
        LobbyIcon,

        /// <summary>
        /// Winning game popup and Rolling Offers (not HLR v3- Lite Lobby)
        /// </summary>
        InAppPopup,

        /// <summary>
        /// HLR v3- Lite Lobby
        /// </summary>
        QuestCenterCta,
    }
}

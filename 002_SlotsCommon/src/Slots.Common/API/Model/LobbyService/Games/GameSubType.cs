/*
 * Lobby sub-game descriptor with display, availability and label flags, a derived resource name, a
 * field-by-field comparison and a readable ToString.
 */
using System;

namespace Slots.Common.API.Model.LobbyService.Games
{
    public class GameSubType
    {
        public int gameTypeId { get; set; }
        public int gameSubTypeId { get; set; }
        public string gameSubTypeName { get; set; }
        public int levelTypeId { get; set; }
        public bool upcomming { get; set; }
        public bool newGame { get; set; }
        public bool maintenanceMode { get; set; }
        public bool featureGame { get; set; }
        public int index { get; set; }
        public bool readyForUnlockByMoney { get; set; }
        public RoomType roomType { get; set; }
        public int roomId { get; set; }
        public bool developerMode { get; set; }
        public string minAppVersion { get; set; }
        public bool additionalFeatureEnabled { get; set; }
        public bool tallIconEnabled { get; set; }
        public long assetId { get; set; }
        public bool vipEnabled { get; set; }
        public bool customLabelEnabled { get; set; }
        public long customLabelAssetId { get; set; }
        public bool shareable { get; set; }

        /// <summary>
        /// For example, gameSubTypeId 42 gives "game42". MachineConfig.GetResourceName builds the
        /// same pattern from its Id.
        /// </summary>
        public string ResourceName => "game" + gameSubTypeId;

        /// <summary>
        /// Called as GameSubType.Equals(a, b) with typed arguments, this binds here rather than to
        /// object.Equals. It compares fourteen fields, so differences in roomType, roomId,
        /// readyForUnlockByMoney, additionalFeatureEnabled, tallIconEnabled, assetId and shareable
        /// are ignored. The string fields use string.Equals, so two null names or versions count as
        /// equal. A null x or y throws instead of returning false.
        /// </summary>
        public static bool Equals(GameSubType x, GameSubType y)
        {
            return x.gameTypeId == y.gameTypeId
                && x.gameSubTypeId == y.gameSubTypeId
                && string.Equals(x.gameSubTypeName, y.gameSubTypeName)
                && x.levelTypeId == y.levelTypeId
                && x.upcomming.Equals(y.upcomming)
                && x.newGame.Equals(y.newGame)
                && x.maintenanceMode.Equals(y.maintenanceMode)
                && x.featureGame.Equals(y.featureGame)
                && x.vipEnabled.Equals(y.vipEnabled)
                && x.customLabelEnabled.Equals(y.customLabelEnabled)
                && x.customLabelAssetId.Equals(y.customLabelAssetId)
                && x.index == y.index
                && string.Equals(x.minAppVersion, y.minAppVersion)
                && x.developerMode.Equals(y.developerMode);
        }

        /// <summary>
        /// For example, id 42 and name Lucky produce "GameSubType(#42 : Lucky)".
        /// </summary>
        public override string ToString()
        {
            return $"GameSubType(#{gameSubTypeId} : {gameSubTypeName})";
        }
    }
}

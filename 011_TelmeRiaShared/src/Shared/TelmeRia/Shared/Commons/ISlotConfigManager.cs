using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using Monosyne;

namespace TelmeRia.Shared
{
    /// <summary>
    /// Slot Config Manager
    /// </summary>
    public interface ISlotConfigManager
    {
        #region Public Methods

        /// <summary>
        /// Get Reel engine config.
        /// </summary>
        /// <param name="game"></param>
        /// <param name="subGameId">Subgame id. Main game Id is 0</param>
        /// <returns>Config</returns>
        ReelsEngineConfig GetConfig(Game game, int subGameId);

        /// <summary>
        /// Load custom config file
        /// </summary>
        /// <param name="subGameId">Subgame id. Main game Id is 0</param>
        /// <returns>Config. Returns null if not found</returns>
        T LoadCustomConfig<T>(int subGameId) where T : ICustomGameConfig, new();
        #endregion
    }
}

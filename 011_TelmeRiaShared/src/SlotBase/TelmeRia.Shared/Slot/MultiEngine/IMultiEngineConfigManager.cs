/*
 * Returns all reels engine configs for a given game and sub-game id as one list.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Config.NRE;
using Monosyne;

namespace TelmeRia.Shared.Slot.MultiEngine
{
    public interface IMultiEngineConfigManager
    {
        IList<ReelsEngineConfig> GetMultiConfigs(Game game, int subGameId);
    }
}

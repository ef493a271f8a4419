using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Shared.Slot.Config.NRE;

namespace TelmeRia.Shared.Slot.Config
{
    /// <summary>
    /// The reel game's settings (IGameConfig) of one reels engine, as its ReelsEngineConfig gives them, for the
    /// scene of the given height (the height of the coordinate system the slot runs in).
    /// </summary>
    public class GameConfig : IGameConfig
    {
        public GameConfig(ReelsEngineConfig config, float sceneHeight)
        {
            SceneHeight = sceneHeight;
            StaticConfig = config.StaticConfig;
            AnticipationConfig = config.AnticipationConfig;
            RegularSpinConfig = config.GetSpinConfig(SpinType.Regular);
            FreeSpinConfig = config.GetSpinConfig(SpinType.FreeSpin);
            ReSpinConfig = config.GetSpinConfig(SpinType.ReSpin);
        }

        public float SceneHeight { get; }

        public IStaticConfig StaticConfig { get; }
        public IAnticipationConfig AnticipationConfig { get; }
        public ISpinConfig RegularSpinConfig { get; }
        public ISpinConfig FreeSpinConfig { get; }
        public ISpinConfig ReSpinConfig { get; }
    }
}

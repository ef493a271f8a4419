using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    public class GameConfigDecoratorComponent : SlotComponent, IGameConfig
    {
        private IGameConfig _gameConfig;

        public IStaticConfig StaticConfig => _gameConfig.StaticConfig;
        public IAnticipationConfig AnticipationConfig => _gameConfig.AnticipationConfig;
        public ISpinConfig RegularSpinConfig => _gameConfig.RegularSpinConfig;
        public ISpinConfig FreeSpinConfig => _gameConfig.FreeSpinConfig;
        public ISpinConfig ReSpinConfig => _gameConfig.ReSpinConfig;

        public override void Initialize()
        {
            base.Initialize();
            _gameConfig = MachineEnvironment.GameConfig;
        }
    }
}

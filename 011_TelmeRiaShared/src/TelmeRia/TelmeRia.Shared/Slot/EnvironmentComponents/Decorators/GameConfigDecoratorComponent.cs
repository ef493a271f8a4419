using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    public class GameConfigDecoratorComponent : SlotComponent, IGameConfig
    {
        private IGameConfig _gameConfig;

        // the machine's config before the components are initialized too (the icon enumerators read it as the
        // environment is processed, while the slot loads)
        private IGameConfig GameConfig => _gameConfig ?? MachineEnvironment.GameConfig;

        public IStaticConfig StaticConfig => GameConfig.StaticConfig;
        public IAnticipationConfig AnticipationConfig => GameConfig.AnticipationConfig;
        public ISpinConfig RegularSpinConfig => GameConfig.RegularSpinConfig;
        public ISpinConfig FreeSpinConfig => GameConfig.FreeSpinConfig;
        public ISpinConfig ReSpinConfig => GameConfig.ReSpinConfig;

        public override void Initialize()
        {
            base.Initialize();
            _gameConfig = MachineEnvironment.GameConfig;
        }
    }
}

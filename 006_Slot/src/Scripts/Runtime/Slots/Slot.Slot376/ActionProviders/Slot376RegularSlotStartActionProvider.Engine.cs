using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot376.ActionProviders
{
    public partial class Slot376RegularSlotStartActionProvider
    {
        // the active engine's start: clear its lines, the start sound in the base game, then every reel starts
        private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            var builder = new SlotStartActionBuilder(
                    _multiReelEngine.ReelEngines[engineIndex],
                    _soundModel,
                    _linesObject.MultiLinesRenderObjects[engineIndex],
                    _gameConfig.GameConfigs[engineIndex].RegularSpinConfig)
                .AddClearLines();

            if (_isBaseGameCondition.IsSatisfied())
            {
                builder.AddSlotStartSound();
            }

            return builder.AddReelsStart(ConfigureStartSpin).Build();
        }
    }
}

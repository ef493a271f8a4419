/*
 * Reuses slot 261's scatter game controller as is. The constructor only narrows the data provider
 * to Slot268ScatterGameDataProvider, so 268's provider is the one injected.
 */
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using TelmeRia.Slot.Slot.Slot261.ScatterGame;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>268's scatter game: 261's selector popup, with 268's config (its ScatterGameConfig).</summary>
    public class Slot268ScatterGameController : Slot261ScatterGameController
    {
        public Slot268ScatterGameController(ISlotUiControlFactory factory, IStageHolder stageHolder,
            Slot268ScatterGameDataProvider dataProvider, Slot261ScatterGameConfig config)
            : base(factory, stageHolder, dataProvider, config)
        {
        }
    }
}

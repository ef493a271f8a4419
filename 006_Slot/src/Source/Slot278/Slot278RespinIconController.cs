/*
 * Starts the "anticipation" animation on each prize icon's force-stopped entity in the respin reel
 * engine chosen by the config. Each position is converted to a reel and line through GetIndex
 * using the respin grid width.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot278.Configuration;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers
{
    public class Slot278RespinIconController
    {
        private readonly IMultiReelEngine _engines;
        private readonly ISlot278Config _config;
        
        public Slot278RespinIconController(IMultiReelEngine engines, ISlot278Config config)
        {
            _engines = engines;
            _config = config;
        }

        public void AnimatePrizes(System.Collections.Generic.IList<PrizeGridItemData> icons)
        {
            var reelEngine = _engines.ReelEngines[_config.RespinEngineIndex];
            foreach (var icon in icons)
            {
                // Uses the respin grid width to split the position.
                var id = icon.Position.GetIndex(_config.ReSpinSlotSize.Width);
                var entity = reelEngine.GetForceStopedEntity(id.Reel, id.Line);
                reelEngine.StartAnimation(entity, "anticipation");
            }
        }
    }
}

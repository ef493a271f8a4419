using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot376.Configs;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.BoosterZone
{
    /// <summary>
    /// The booster zone of the power free spins modes, one per free spins engine (booster_zone_0, booster_zone_1): shown
    /// while such a mode plays, animated when an icon lands on it. A cash or jackpot icon is on the zone when its line is
    /// one of the cash icons config's booster zone lines.
    /// </summary>
    public class Slot376BoosterZoneController : ISlot376BoosterZoneController
    {
        private const string BoosterZoneFormat = "booster_zone_{0}";

        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly Slot376CashIconsConfig _cashIconsConfig;

        public Slot376BoosterZoneController(ISlotSceneProvider slotSceneProvider, Slot376CashIconsConfig cashIconsConfig)
        {
            _slotSceneProvider = slotSceneProvider;
            _cashIconsConfig = cashIconsConfig;
        }

        public void ShowBoosterZone(int engineIndex)
        {
            GetBoosterZone(engineIndex)?.PostStateMachineEvent("show");
        }

        public void HideBoosterZone(int engineIndex)
        {
            GetBoosterZone(engineIndex)?.PostStateMachineEvent("hide");
        }

        public Task AnimateBoosterZone(int engineIndex)
        {
            return GetBoosterZone(engineIndex)?.PostStateMachineEventAsync("anim") ?? Task.CompletedTask;
        }

        public bool IsOnBoosterZone(int iconId, Point position)
        {
            return _cashIconsConfig.BoosterZoneLines.Contains(position.Y)
                   && _cashIconsConfig.CashIcons.Union(_cashIconsConfig.JackpotIcons).Contains(iconId);
        }

        private ControlNode GetBoosterZone(int engineIndex)
        {
            return _slotSceneProvider.SlotScene.FindById<ControlNode>(string.Format(BoosterZoneFormat, engineIndex));
        }
    }
}

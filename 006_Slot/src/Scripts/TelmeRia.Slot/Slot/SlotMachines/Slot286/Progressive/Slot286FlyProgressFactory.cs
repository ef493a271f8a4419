/*
 * Builds the flying icon control for one reel icon. It picks the resource key whose icon list
 * contains the icon's drawable index and creates and initializes the control for that key. It then
 * scales the control, gives it the configured fly duration and places it at the icon's position on
 * the reels of the mode the slot switcher currently shows.
 */
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Resources;
using TelmeRia.Slot.Slot.Slot286.Switcher;
using Monosyne;
using Monosyne.Models;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot286.Progressive
{
    public class Slot286FlyProgressFactory : ISlot237FlyProgressFactory
    {
        private readonly Slot286ProgressiveConfig _chestConfig;
        private readonly ICondition _condition4x5Types;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot286SlotSwitcher _slotSwitcher;
        private readonly ISlotUiControlFactory _slotUiControlFactory;

        public Slot286FlyProgressFactory(
            Slot286ProgressiveConfig chestConfig, 
            IMultiReelEngine multiReelEngine,
            ISlotUiControlFactory slotUiControlFactory, 
            Slot286SlotSwitcher slotSwitcher, 
            IConditionProvider conditionProvider
            )
        {
            _chestConfig = chestConfig;
            _multiReelEngine = multiReelEngine;
            _slotUiControlFactory = slotUiControlFactory;
            _slotSwitcher = slotSwitcher;
            _condition4x5Types = conditionProvider.GetCondition<ICondition>("IsOneOf4x5Types");
        }

        /// <summary>
        /// When the IsOneOf4x5Types condition holds, the scale stays at one; otherwise both axes
        /// use ScaleWild, so 0.8 gives (0.8, 0.8).
        /// </summary>
        private Vector2D GetScaleFactor()
        {
            return _condition4x5Types.IsSatisfied() 
                ? Vector2D.One 
                : new Vector2D(_chestConfig.ScaleWild, _chestConfig.ScaleWild);
        }

        public async Task<IFlyObjectControl> CreateAsync(IconIndex icon, TransformModel origin, TransformModel target, System.Threading.CancellationToken token)
        {
            var kvp = _chestConfig.MappingIconIds.FirstOrDefault(i => i.Value.Contains(icon.DrawableIndex));

            var control = await _slotUiControlFactory.CreateAndInitializeAsync<IconFlyObjectControl>(token, kvp.Key);
            control.ThrowCanceledIfNull();

            control.Node.TransformModel.Scale = GetScaleFactor();

            control.SetFlyDuration(this._chestConfig.FlyDuration);

            // The position is read from the reel engine of the current mode, so the switcher must
            // already be in the mode whose reels show the icon.
            var stopPosition = _multiReelEngine.ReelEngines[_slotSwitcher.CurrentMode].GetIconPositionOnReels(icon);
            // The reel position is multiplied by the same factor as the node's scale, so with
            // ScaleWild 0.5 a reel position of (200, 100) becomes (100, 50).
            control.SetPosition(stopPosition * GetScaleFactor());

            return control;
        }
    }
}

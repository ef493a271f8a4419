/*
 * Plays the win animation for cash icons that gathered progress during a spin. Run does nothing
 * when no icon reports IsWon. Otherwise it takes a reference on the awaiter and builds one
 * animation model per won icon from that icon's positions in the current response, the item's
 * total win and its progress count. It starts the resulting action on the scene frame pulse and
 * releases the awaiter when the action finishes. The free-spin controller is chosen when the
 * current response lists any free spins, the regular one otherwise. Initialize sets the frame
 * pulse and must run first.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Components;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot221.ScatterPay
{
    public class Slot221CashIconComponent : CashIconsComponent<ICashIconsController<Slot221CashIconItem>>, IRunnerComponent
    {
        private readonly ISlot221CashIconAnimationController _regularAnimationController;

        private readonly ISlot221CashIconAnimationController _freeSpinAnimationController;

        private IFramePulse _framePulse;

        public Slot221CashIconComponent(ICashIconsController<Slot221CashIconItem> cashIconsController, ISlot221CashIconConfig cashIconConfig, ISlot221CashIconAnimationController regularAnimationController, ISlot221CashIconAnimationController freeSpinAnimationController) : base(cashIconsController, cashIconConfig.CashIconIds)
        {
            _regularAnimationController = regularAnimationController;
            _freeSpinAnimationController = freeSpinAnimationController;
        }

        public override void Initialize()
        {
            base.Initialize();
            _framePulse = MachineEnvironment.SlotScene.GetFramePulse();
        }

        public void Run(Awaiter<bool> awaiter)
        {
            if (!CashIconsController.Icons.Any(i => i.IsWon))
            {
                return;
            }

            // The reference is taken before the animation starts, so the caller waits until the
            // continuation releases it.
            awaiter.AddRef();
            var animationAction = CreateAnimation();
            _framePulse.StartActionAsync(animationAction).ContinueWith(t => awaiter.Release());
        }

        private AbstractIntervalAction CreateAnimation()
        {
            // Searching for this icon's id alone gives only the positions that belong to this
            // item.
            var iconsData = CashIconsController.Icons.Where(i => i.IsWon).Select(i => new Slot221CashIconAnimationModel(CurrentResponse.FindIcons(new[] { i.IconId }),
                    i.TotalWin, i.Progress.IconsCount))
                .ToList();

            return CurrentResponse.FreeSpins.Count > 0 ? _freeSpinAnimationController.CreateAnimation(iconsData) : _regularAnimationController.CreateAnimation(iconsData);
        }
    }
}

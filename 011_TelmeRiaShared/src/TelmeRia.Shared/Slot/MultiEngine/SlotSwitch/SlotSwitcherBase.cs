using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Shared.Slot.MultiEngine.SlotSwitch
{
    /// <summary>
    /// Switches a slot of several modes (regular, free spins, re-spins, ...) between them: Initialize fills
    /// ActivationControllers, one or more per mode; switching to a mode activates that mode's controllers and
    /// deactivates the others.
    /// </summary>
    public abstract class SlotSwitcherBase<TActivationController> : ISlotSwitcher
        where TActivationController : ISlotActivationController
    {
        protected readonly List<TActivationController> ActivationControllers = new List<TActivationController>();

        public int CurrentMode { get; protected set; }

        public abstract void Initialize();

        public virtual void Switch(int mode)
        {
            foreach (var controller in ActivationControllers.Where(controller => controller.Mode != mode))
                controller.Deactivate();

            foreach (var controller in ActivationControllers.Where(controller => controller.Mode == mode))
                controller.Activate();

            CurrentMode = mode;
        }

        public virtual async Task SwitchAsync(int mode, CancellationToken token)
        {
            await Task.WhenAll(ActivationControllers.Where(controller => controller.Mode != mode)
                .Select(controller => controller.DeactivateAsync(token)));
            await Task.WhenAll(ActivationControllers.Where(controller => controller.Mode == mode)
                .Select(controller => controller.ActivateAsync(token)));

            CurrentMode = mode;
        }
    }

    /// <inheritdoc />
    public abstract class SlotSwitcherBase : SlotSwitcherBase<ISlotActivationController>
    {
    }
}

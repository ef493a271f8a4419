/*
 * Shows an info tooltip once, when the game first enters its init state on a plain base-game spin.
 * Initialize finds the node with id "tooltip" by breadth-first search and wraps it in an
 * InfoTooltip bound to the provided touch area. Subscribe hooks the init state, and Dispose
 * releases the tooltip if it was created.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Slot.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Slot.Slot151
{
    internal class Slot151TooltipComponent : SlotComponent
    {
        private const string TooltipId = "tooltip";
        private readonly ITouchAreaProvider _touchAreaProvider;

        private InfoTooltip _tooltip;

        public Slot151TooltipComponent(
            ITouchAreaProvider touchAreaProvider)
        {
            _touchAreaProvider = touchAreaProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.ParamedEntered += OnInitGameParamedEntered;
        }

        public override void Unsubscribe()
        {
            // Removal is guarded because GameStateMachine can be null at this point.
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntered -= OnInitGameParamedEntered;
            }

            base.Unsubscribe();
        }

        public override void Initialize()
        {
            base.Initialize();

            LoadTooltip();
        }

        private void LoadTooltip()
        {
            var tooltip = MachineEnvironment.SlotScene.BfSearch<ControlNode>(TooltipId);
            _tooltip = CreateTooltip(tooltip);
        }

        private InfoTooltip CreateTooltip(ControlNode tooltip) =>
            new InfoTooltip(MachineEnvironment.Game, null, tooltip, _touchAreaProvider.TouchArea, "show", "hide");

        private void OnInitGameParamedEntered(SpinResponse current, SpinResponse previous)
        {
            // The handler removes itself first, so the tooltip check runs only on the first init
            // entry.
            GameStateMachine.InitGame.ParamedEntered -= OnInitGameParamedEntered;

            // The tooltip shows only with no free spins and no respins pending; _tooltip must
            // already exist from Initialize.
            if (current.FreeSpins.Count == 0 && current.ReSpinCount == 0)
            {
                _tooltip.ShowTooltip();
            }
        }

        public override void Dispose()
        {
            _tooltip?.Dispose();
            base.Dispose();
        }
    }
}

using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.NoWinLineTooltips;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Shared.Slot.Components.InfoTooltip
{
    /// <summary>
    /// The info tooltip of a slot (the jackpots' tooltip, by default): its button (ButtonId) on the slot scene opens and
    /// closes the tooltip (TooltipId). It opens once the game is in when ShowOnStartCondition holds, and closes when a
    /// spin starts; the slot may disable the button (DisableTooltip, which also closes it) and hide it.
    /// </summary>
    public class InfoTooltipComponent : SlotComponent
    {
        protected readonly ITouchAreaProvider TouchAreaProvider;
        private readonly string _buttonId;

        protected AbstractButtonNode _button;
        protected InfoTooltip Tooltip;
        /// <summary>Held, the button is disabled (and the tooltip closed); the last release enables it again.</summary>
        protected readonly HoldAction _enableAction;
        private ControlNode _tooltipNode;

        /// <summary>The tooltip's node in the slot scene.</summary>
        protected ControlNode _tooltipScene => _tooltipNode ?? (_tooltipNode = MachineEnvironment.SlotScene.BfSearch<ControlNode>(TooltipId));

        protected virtual string ButtonId => _buttonId;
        protected virtual string TooltipId => InfoTooltipIds.tooltip;
        protected virtual bool ShowOnStartCondition => true;

        public InfoTooltipComponent(ITouchAreaProvider touchAreaProvider, string buttonId = InfoTooltipIds.btn_jackpot)
        {
            TouchAreaProvider = touchAreaProvider;
            _buttonId = buttonId;
            _enableAction = new HoldAction(DisableTooltip, EnableTooltip, false);
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);

            _button = MachineEnvironment.SlotScene.BfSearch<AbstractButtonNode>(ButtonId);
            Tooltip = await CreateTooltipAsync(_button, _tooltipScene);
        }

        protected virtual Task<InfoTooltip> CreateTooltipAsync(AbstractButtonNode button, ControlNode tooltip)
        {
            return Task.FromResult(new InfoTooltip(MachineEnvironment.SlotsGame, button, tooltip, TouchAreaProvider.TouchArea));
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.Exited += OnInitGameExited;
            GameStateMachine.MakeRequest.Entering += HideTooltip;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.Exited -= OnInitGameExited;
                GameStateMachine.MakeRequest.Entering -= HideTooltip;
            }

            base.Unsubscribe();
        }

        public override void Dispose()
        {
            Tooltip?.Dispose();
            base.Dispose();
        }

        protected virtual void EnableTooltip()
        {
            if (_button != null)
            {
                _button.Disabled = false;
            }
        }

        protected virtual void DisableTooltip()
        {
            if (_button != null)
            {
                _button.Disabled = true;
            }

            HideTooltip();
        }

        protected void SetButtonVisible(bool visible)
        {
            if (_button != null)
            {
                _button.Hidden = !visible;
            }

            if (!visible)
            {
                HideTooltip();
            }
        }

        protected void HideTooltip()
        {
            Tooltip?.HideTooltip();
        }

        private void OnInitGameExited()
        {
            if (ShowOnStartCondition)
            {
                Tooltip?.ShowTooltip();
            }
        }
    }
}

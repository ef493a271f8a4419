/*
 * Vault top panel widget that exposes its tooltip, button and timer-holder nodes.
 * SetVault2WidgetState sets the widget from maintenance, maxed-out, resource and feature flags,
 * with balanceIncreased and isInitialState optional and false by default. The timer has show, hide
 * and animate calls, plus separate setters for days and for hours with minutes.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface
{
    public interface IVault2TopPanelWidget : IDisposable
    {
        ControlNode Vault2InitialTooltip { get; }
        ControlNode Vault2PromotionTooltip { get; }
        ControlNode Vault2LockedTooltipPlaceholder { get; }
        ButtonNode Vault2Button { get; }
        ButtonNode Vault2IndicatorButton { get; }
        RenderStatesNode Vault2TimerHolder { get; }
        bool VaultTimerShouldBeShownAsSmall { get; set; }
        string VaultTimerAppearanceState { get; set; }

        void SetVault2WidgetState(
            bool isMaintenance,
            bool isMaxedOut,
            bool isResourceAvailable,
            bool isFeatureOpened,
            bool balanceIncreased = false,
            bool isInitialState = false);

        void ShowVaultTimer();
        void HideVaultTimer();
        void ShowVaultTimerAnimation();
        void SetVaultTimerDays(int days);
        void SetVaultTimerTime(int hours, int minutes);
    }
}

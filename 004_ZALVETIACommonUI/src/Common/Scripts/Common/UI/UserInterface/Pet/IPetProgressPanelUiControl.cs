/*
 * Declares the view contract for the pet progress panel. It has two parameterless click events,
 * the underlying UiControl, and three container nodes for milestones and tooltips. It also has
 * setters for progress, the relegation line, jackpot and diamond counts, booster time, and the
 * ribbon, glow and wheel visuals. Progress can be set directly or through a Task-returning variant
 * that takes a CancellationToken.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Pet
{
    public interface IPetProgressPanelUiControl
    {
        event Action OnRelegationClicked;
        event Action OnBarWheelClicked;

        UiControl UiControl { get; }
        
        ContainerNode DefaultMilestonesHolder { get; }
        ContainerNode PassMilestonesHolder { get; }
        ContainerNode TooltipHolder { get; }

        void Show();
        void ShowGlow();

        void HideRibbon();
        void ShowRibbon();

        void RibbonOff();
        void ShowBoosterBackground(bool value);
        void SetProgress(float value);
        Task SetProgressAsync(float value, CancellationToken disposeToken);
        void UpdateJackpotsNumber(int jackpotsNumber);
        void ShowBoostTimer();
        void HideBoostTimer();
        void UpdateBoosterTime(TimeSpan time);
        void SetRelegationLine(float value);
        void HideBoosterIndicator();
        void SetWheelStateDefault();
        void SetWheelStateSweetPass();

        void UpdateDiamondsNumber(int diamondsNumber);
        void ShowParticlesGlow();
    }
}

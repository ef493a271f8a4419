/*
 * Tab button holder contract exposing button, badge and tooltip holder nodes, with controls for
 * the tip bubble, the timer and the loading or ready state.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons
{
    public interface IUserCenterTabButtonHolderUiControl
    {
        ContainerNode ButtonHolder { get; }

        LinearLayoutGroupNode BadgeHolder { get; }

        ContainerNode TooltipHolder { get; }

        void ShowTipBubbleWithCount(int count);

        void HideTipBubble();

        void UpdateTimer(TimeSpan timeSpan);

        void ShowTimer();

        void HideTimer();

        void SetLoadingState();

        void SetReadyState();

        /// <summary>
        /// Takes a converter from count to display string, unlike ShowTipBubbleWithCount, which
        /// takes only the count.
        /// </summary>
        void ShowTipBubble(int count, Func<int, string> countConverterFunc);
    }
}

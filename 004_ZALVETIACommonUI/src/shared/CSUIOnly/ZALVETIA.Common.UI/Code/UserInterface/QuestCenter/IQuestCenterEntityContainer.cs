/*
 * Exposes the quest center's holders: a layout group for tabs and container nodes for the page,
 * timer, always-on-top content and swap counter.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter
{
    public interface IQuestCenterEntityContainer
    {
        LinearLayoutGroupNode TabsHolder { get; }
        ContainerNode PageHolder { get; }
        ContainerNode TimerHolder { get; }
        ContainerNode AlwaysOnTopHolder { get; }
        ContainerNode SwapCounterHolder { get; }
    }
}

/*
 * Tells the initial scratch-card flow from a next-step flow. InitialFlow is 0 and the default.
 */
namespace ZALVETIA.Common.UI.UserInterface.ScratchCard.Enums
{
    public enum ScratchCardFlowStepType
    {
        InitialFlow,
        NextStepFlow
    }
}

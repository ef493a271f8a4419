/*
 * Identifies which kind of blocking action command manager an implementation is, as reported by
 * its ManagerType property.
 */
namespace Slots.Common.BlockingAction.Managers.Enums
{
    public enum BlockingActionCommandManagerType
    {
        OrderBySource,
        DeferAfterWinInActiveMachine,
        OrderByAssets,
        DeferInActiveMachine,
        DeferToGameStage,
        ClearActions
    }
}

/*
 * Takes scene behaviours through separate setup and attach calls, and reports by type whether a
 * behaviour is supported.
 */
namespace Slots.Common.Screen
{
    public interface ISceneBehaviorTarget
    {
        void SetupBehavior(ISceneBehavior behavior);

        void AttachBehavior(ISceneBehavior behavior);

        bool IsBehaviorSupported<TSceneBehavior>() where TSceneBehavior : ISceneBehavior;
    }
}

namespace Slots.Common.Screen
{
    /// <summary>
    /// Marks a control that supports the scene behavior <typeparamref name="TSceneBehavior"/> (centering, scaling, auto close...):
    /// the behavior is attached to it when it is shown.
    /// </summary>
    public interface ISceneBehaviorTarget<TSceneBehavior> : ISceneBehaviorTarget
        where TSceneBehavior : ISceneBehavior
    {
    }
}

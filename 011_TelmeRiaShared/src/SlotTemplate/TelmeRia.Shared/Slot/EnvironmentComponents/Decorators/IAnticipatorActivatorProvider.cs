/*
 * Exposes its activators as an IList of IReelAnimationActivator, so callers can receive more than
 * one despite the singular property name.
 */
namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    using TelmeRia.Core.AnimationActivators;
    using System.Collections.Generic;

    /// <summary>
    /// Wrapper for <see cref="AnticipatorActivator"/>.
    /// </summary>
    public interface IAnticipatorActivatorProvider
    {
        IList<IReelAnimationActivator> AnticipatorActivator { get; }
    }
}

using System;

namespace Slots.Common
{
    /// <summary>
    /// Set up an object in the expression that creates it: the APIs fill their request DTOs this way
    /// (new ClaimRequest().SideEffect(r => r.bonusTypeId = ...)).
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>Runs the action on the value and returns the value.</summary>
        public static T SideEffect<T>(this T value, Action<T> action)
        {
            action(value);
            return value;
        }

        /// <summary>Runs the action on the value and returns the value.</summary>
        public static T With<T>(this T value, Action<T> action)
        {
            action(value);
            return value;
        }
    }
}

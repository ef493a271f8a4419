/*
 * Converts an API lock-it-link stack item into a covariant target type.
 */
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Components.LockItLink
{
    public interface IStackItemConverter<out T>
    {
        T Convert(LockItLinkStackItem source);
    }
}

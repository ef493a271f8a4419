/*
 * Empty marker messages that the portrait footer handles to disable or enable its spin control.
 */
using System;

namespace TelmeRia.Slot.Slot.Slot321.Footer.Events
{
    [Obsolete("Do not use events for controlling footer state")]
    public class DisableFooterEvent
    {
    }

    [Obsolete("Do not use events for controlling footer state")]
    public class EnableFooterEvent
    {
    }
}

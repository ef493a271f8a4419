/*
 * Four footer states, spin and stop each enabled or disabled, numbered explicitly from 0 to 3.
 */
using System;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    public enum FooterState
    {
        EnableSpin = 0,
        DisableSpin = 1,

        EnableStop = 2,
        DisableStop = 3,
    }
}

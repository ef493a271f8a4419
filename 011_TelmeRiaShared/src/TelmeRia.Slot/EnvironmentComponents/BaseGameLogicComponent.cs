/*
 * An empty environment component marked obsolete. It overrides nothing, so it adds no behavior.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.SlotCommon;
using System;
using TelmeRia.Core.Sounds;
using Monosyne.Actions.Interval;
using ReelsEngine.Messages;

namespace TelmeRia.Slot.EnvironmentComponents
{
    [Obsolete("Does nothing. Keeping for backward compatibility. Will be removed soon")]
    class BaseGameLogicComponent : EnvironmentComponent
    {
    }
}

using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.SlotCommon;
using System;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.SlotCommon.ReelsNetWrapper;
using Monosyne.Actions.Interval;
using TelmeRia.Core.Icons;
using TelmeRia.Slot.Reels;
using ReelsEngine.Messages;
using TelmeRia.Slot.Helpers;
using TelmeRia.Core.Interfaces;

namespace TelmeRia.Slot.EnvironmentComponents
{
    [Obsolete("Does nothing. Keeping for backward compatibility. Will be removed soon")]
    class BaseGameLogicComponent : EnvironmentComponent
    {
    }
}

namespace TelmeRia.Slot.Scene;

using Monosyne.Actions.Instant;
using Monosyne.Extensions;
using Monosyne.Scene.V3;

using ReelsEngine;


using TelmeRia.Slot.Components;
using TelmeRia.Slot.CustomCommand;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Constants;
using TelmeRia.Slot.SlotCommon.BonusSessionStorage;

using Slots.Common.Boot;
using Slots.Common.Device;
using Slots.Common.Machines.Resources;
using Slots.Common.Machines.Miscellaneous;
using Slots.Common.PopupViewer;
using Slots.Common.Sound.SoundController;

using Monosyne.Tools;
using Monosyne.Logging;
using Monosyne.Mutable;

using Monosyne.Components;
using Monosyne.Tools.GameForms;
using Slots.Common.Sound.SoundController.SoundSprite;

public interface ISlotSceneProvider
{
    ContainerNode SlotScene { get; }

    ContainerNode GameScene { get; }

    ContainerNode SoundScene { get; }
}

/*
 * Declares access to three scene containers of a slot: the slot scene, the game scene and the
 * sound scene, each exposed as a read-only ContainerNode.
 */
namespace TelmeRia.Slot.Scene;

using Monosyne.Actions.Instant;
using Monosyne.Extensions;
using Monosyne.Scene.V3;

using ReelsEngine;


using TelmeRia.Slot.Components;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Constants;

using Slots.Common.Machines.Resources;

using Monosyne.Tools;
using Monosyne.Logging;
using Monosyne.Mutable;

using Monosyne.Components;

public interface ISlotSceneProvider
{
    ContainerNode SlotScene { get; }

    ContainerNode GameScene { get; }

    ContainerNode SoundScene { get; }
}

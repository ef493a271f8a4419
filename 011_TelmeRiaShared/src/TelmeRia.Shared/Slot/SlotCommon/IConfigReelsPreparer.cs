/*
 * Turns jagged config reel arrays into nested lists, using the slot's graphics parameters.
 */
namespace TelmeRia.Slot.SlotCommon;

using System.Collections.Generic;

public interface IConfigReelsPreparer
{
    List<List<int>> PrepareReels(int[][] reels, IGraphicsSlotParams slotParams);
}

/*
 * Collects the jackpot icon ids seen on the reels. Both the animator and the processor share this
 * one instance.
 */
namespace TelmeRia.Slot.Slot.Slot361.Jackpot;
using System.Collections.Generic;

using Configs;

public class Slot361JackpotDataQueue
{
    public List<int> JackpotItems { get; } = new();

    private readonly Slot361JackpotConfig _jackpotConfig;

    public Slot361JackpotDataQueue(Slot361JackpotConfig jackpotConfig)
    {
        _jackpotConfig = jackpotConfig;
    }

    /// <summary>
    /// Ignores ids that are not configured jackpot icons. A repeated id is added again each time,
    /// so a duplicate is paid twice.
    /// </summary>
    public void CheckIcon(int iconId)
    {
        if (_jackpotConfig.JackpotIcons.Contains(iconId))
        {
            JackpotItems.Add(iconId);
        }
    }

    /// <summary>
    /// Sorts in place in ascending id order.
    /// </summary>
    public void SortJackpots() => JackpotItems.Sort();

    public void Clear()
    {
        JackpotItems.Clear();
    }
}

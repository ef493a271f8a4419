/*
 * Creates one repository for every value of the mode enum at construction, so each mode keeps
 * separate bet-keyed progress; Get returns null for a key outside the enum.
 */
using System;
using System.Collections.Generic;
namespace TelmeRia.Slot.Slot.Slot321.FeatureBet;

public class Slot321ProgressiveByBetRepositoryProvider
{
    private readonly Dictionary<Slot321ProgressiveByBetMode, Slot321ProgressiveByBetRepository> _repositories;

    public Slot321ProgressiveByBetRepositoryProvider() {
        _repositories = new Dictionary<Slot321ProgressiveByBetMode, Slot321ProgressiveByBetRepository>();
        foreach (Slot321ProgressiveByBetMode type in Enum.GetValues(typeof(Slot321ProgressiveByBetMode)))
            _repositories.Add(type, new Slot321ProgressiveByBetRepository(type));
    }

    public Slot321ProgressiveByBetRepository Get(Slot321ProgressiveByBetMode key) {
        _repositories.TryGetValue(key, out var result);
        return result;
    }
}

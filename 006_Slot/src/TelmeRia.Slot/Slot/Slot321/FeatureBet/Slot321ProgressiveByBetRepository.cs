/*
 * In-memory store of per-bet progress items for one mode. Lookups use the item's BetEquals and
 * take the first match. Get falls back to the shared Empty model when nothing matches. Set
 * replaces a match in its current position or appends a new item, and Remove does nothing for an
 * unknown bet.
 */
using System.Linq;
using System.Collections.Generic;
namespace TelmeRia.Slot.Slot.Slot321.FeatureBet;

public class Slot321ProgressiveByBetRepository
{
    private readonly IList<Slot321ProgressiveByBetItemModel> _items = new List<Slot321ProgressiveByBetItemModel>();
    public Slot321ProgressiveByBetMode Mode { get; }

    public Slot321ProgressiveByBetRepository(Slot321ProgressiveByBetMode mode) {
        Mode = mode;
    }

    private bool TryGetItem(double betValue, out Slot321ProgressiveByBetItemModel result) {
        var item = _items.FirstOrDefault(i => i.BetEquals(betValue));
        if (item != null) {
            result = item;
            return true;
        }

        result = null;
        return false;
    }

    public Slot321ProgressiveByBetItemModel Get(double betValue) {
        return TryGetItem(betValue, out var item)
            ? item
            : Slot321ProgressiveByBetItemModel.Empty;
    }

    public void Set(Slot321ProgressiveByBetItemModel item) {
        if (TryGetItem(item.BetValue, out var i))
            _items[_items.IndexOf(i)] = item;
        else
            _items.Add(item);
    }

    public void Remove(double betValue) {
        if (TryGetItem(betValue, out var item))
            _items.Remove(item);
    }

    /// <summary>
    /// Drops sticky positions on the given reel and zeroes its progress entry, adding the key if
    /// absent, then stores the item back through Set.
    /// </summary>
    public void RemoveProgressionOnReel(double betValue, int index) {
        var item = Get(betValue);
        item.StickyIndexes = item.StickyIndexes.Where(x => x.Reel != index).ToList();
        item.ProgressValue[index] = 0;
        
        Set(item);
    }
}

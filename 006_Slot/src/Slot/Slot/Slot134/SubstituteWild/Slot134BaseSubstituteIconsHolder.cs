/*
 * Base for holders that map wild icon ids to substitute ids, with subclasses supplying the map.
 * ActivatedIcons holds the map's keys, taken once on first access and then cached.
 * GetSubstituteIconId returns the id unchanged when the map has no entry for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot134.SubstituteWild
{
    public abstract class Slot134BaseSubstituteIconsHolder : ISubstituteIconsHolder
    {
        private readonly Lazy<int[]> _iconsForSubstitute;

        protected abstract Dictionary<int, int> SubstituteIcons { get; }
        public int[] ActivatedIcons => _iconsForSubstitute.Value;

        protected Slot134BaseSubstituteIconsHolder()
        {
            _iconsForSubstitute = new Lazy<int[]>(() => SubstituteIcons.Keys.ToArray());
        }

        public int GetSubstituteIconId(int iconId)
        {
            return !SubstituteIcons.TryGetValue(iconId, out var icon) ? iconId : icon;
        }
    }
}

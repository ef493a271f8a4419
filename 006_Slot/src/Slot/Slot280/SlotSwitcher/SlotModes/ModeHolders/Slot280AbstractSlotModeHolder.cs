/*
 * Holds the current game mode for one group of modes and maps it to and from the server's integer
 * mode ids. Subclasses supply the default mode, the mapping and the way the mode is read from a
 * spin response.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders
{
    internal abstract class Slot280AbstractSlotModeHolder : ISlot280SlotModeHolder
    {
        private Slot280GameMode _currentMode;

        protected readonly IReadOnlyDictionary<int, Slot280GameMode> _serverModeMapping;


        protected abstract Slot280GameMode DefaultMode { get; }


        public Slot280AbstractSlotModeHolder()
        {
            // The base constructor calls the abstract members, so subclass overrides run before
            // the subclass's own constructor body and field initializers.
            _currentMode = DefaultMode;
            _serverModeMapping = GetServerModeMapping();
        }


        public Slot280GameMode CurrentMode
        {
            get => _currentMode;
            set
            {
                // A mode missing from the mapping's values is dropped silently, and the previous
                // mode stays.
                if (IsModeValid(value))
                {
                    _currentMode = value;
                }
            }
        }

        /// <summary>
        /// Finds the first key whose value is the current mode. When two keys share a value, the
        /// key returned depends on the dictionary's enumeration order.
        /// </summary>
        public int CurrentServerMode => _serverModeMapping.First(x => x.Value == CurrentMode).Key;


        protected abstract IReadOnlyDictionary<int, Slot280GameMode> GetServerModeMapping();

        public abstract Slot280GameMode GetModeFromServerResponse(SpinResponse response);


        private bool IsModeValid(Slot280GameMode mode)
        {
            return _serverModeMapping.Any(x => x.Value == mode);
        }

    }

}

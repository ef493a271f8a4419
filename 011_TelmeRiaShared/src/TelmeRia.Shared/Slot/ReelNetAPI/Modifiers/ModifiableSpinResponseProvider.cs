using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Shared.Slot.ReelNetAPI.Modifiers
{
    /// <summary>
    /// Reads the server's spin answer as <see cref="SpinResponseProvider"/> does, then lets the slot's spin
    /// response modifiers change it (in the order they are given).
    /// </summary>
    public class ModifiableSpinResponseProvider : SpinResponseProvider
    {
        private readonly ISpinResponseModifier[] _modifiers;

        public ModifiableSpinResponseProvider(params ISpinResponseModifier[] modifiers)
        {
            _modifiers = modifiers;
        }

        public override SpinResponse ConvertObject(SpinGameResponse obj)
        {
            var response = base.ConvertObject(obj);
            foreach (var modifier in _modifiers)
            {
                modifier.Modify(response);
            }
            return response;
        }
    }
}

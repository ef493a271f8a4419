using TelmeRia.Slot.ReelNetAPI.Providers;

namespace TelmeRia.Shared.Slot.ReelNetAPI.Modifiers
{
    /// <summary>
    /// Reads the server's start game answer as <see cref="StartGameResponseProvider"/> does, then lets the slot's
    /// start game modifiers change it (in the order they are given).
    /// </summary>
    public class ModifiableStartGameResponseProvider : StartGameResponseProvider
    {
        private readonly IStartGameResponseModifier[] _modifiers;

        public ModifiableStartGameResponseProvider(params IStartGameResponseModifier[] modifiers)
        {
            _modifiers = modifiers;
        }

        public override Core.ReelNetAPI.StartGameResponse ConvertObject(Slots.Common.API.Model.Machine.StartGameResponse gameResponse)
        {
            var response = base.ConvertObject(gameResponse);
            foreach (var modifier in _modifiers)
            {
                modifier.Modify(response);
            }
            return response;
        }
    }
}

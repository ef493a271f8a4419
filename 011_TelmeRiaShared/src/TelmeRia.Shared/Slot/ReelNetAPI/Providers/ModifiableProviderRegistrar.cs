using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Slot.ReelNetAPI;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Shared.Slot.ReelNetAPI.Providers
{
    /// <summary>
    /// Registers the common spin and start game providers, each with the modifiers the slot registers
    /// (<see cref="ISpinResponseModifier"/>, <see cref="IStartGameResponseModifier"/>), so the slot plays the
    /// server's answers as its modifiers change them.
    /// </summary>
    public class ModifiableProviderRegistrar : CommonProviderRegistrar
    {
        private readonly ISpinResponseModifier[] _spinResponseModifiers;
        private readonly IStartGameResponseModifier[] _startGameResponseModifiers;

        public ModifiableProviderRegistrar(IEnumerable<ISpinResponseModifier> spinResponseModifiers,
            IEnumerable<IStartGameResponseModifier> startGameResponseModifiers)
        {
            _spinResponseModifiers = spinResponseModifiers.ToArray();
            _startGameResponseModifiers = startGameResponseModifiers.ToArray();
        }

        protected override void RegisterSpinProvider(IProviderFactory factory)
        {
            factory.Register<SpinGameResponse, SpinResponse>(new ModifiableSpinResponseProvider(_spinResponseModifiers));
        }

        protected override void RegisterStartGameProvider(IProviderFactory factory)
        {
            factory.Register<Slots.Common.API.Model.Machine.StartGameResponse, Core.ReelNetAPI.StartGameResponse>(
                new ModifiableStartGameResponseProvider(_startGameResponseModifiers));
        }
    }
}

using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Slot;
using Slots.Common.ExternalBonus;

namespace TelmeRia.Shared.ExternalBonusGame
{
    /// <summary>
    /// A machine whose bonus spins open an external bonus game: each bonus spin answer gets the external bonus game
    /// feature, of the type the slot's <see cref="ISlotBonusGameTypeProvider"/> names for the bonus room (where the
    /// slot registers one) or else of <see cref="BonusGameType"/>.
    /// </summary>
    public class DefaultBonusGameTypeModifierModule : Module
    {
        public ExternalBonusGameType BonusGameType { get; set; }

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.Register(c => new DefaultBonusGameTypeModifier(BonusGameType, c.ResolveOptional<ISlotBonusGameTypeProvider>()))
                .As<ISpinResponseModifier>()
                .InstancePerLifetimeScope();
        }
    }

    /// <summary>
    /// Adds the external bonus game feature to the bonus spin answers (see <see cref="DefaultBonusGameTypeModifierModule"/>).
    /// </summary>
    public class DefaultBonusGameTypeModifier : ISpinResponseModifier
    {
        private readonly ExternalBonusGameType _bonusGameType;
        private readonly ISlotBonusGameTypeProvider _bonusGameTypeProvider;

        public DefaultBonusGameTypeModifier(ExternalBonusGameType bonusGameType, ISlotBonusGameTypeProvider bonusGameTypeProvider)
        {
            _bonusGameType = bonusGameType;
            _bonusGameTypeProvider = bonusGameTypeProvider;
        }

        public void Modify(SpinResponse response)
        {
            if (response == null || !response.IsBonus)
            {
                return;
            }

            response.AddExternalBonusGame(bonusRoom => _bonusGameTypeProvider?.GetBonusGameType(bonusRoom) ?? _bonusGameType);
        }
    }
}

/*
 * Registers how server responses are converted for this slot. Spin responses go through a provider
 * that applies the injected response modifier. Start-game responses go through a provider that
 * blanks the initial reels with an icon taken from the random reels config.
 */
using System.Linq;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot252.ResponseProvider;
using Slots.Common.API.Model.Machine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot.SlotCommon.Slot262.Config;

namespace TelmeRia.Slot.Slot.Slot264.ResponseProvider
{
    internal class Slot264ProviderRegistrar : CommonProviderRegistrar
    {
        private readonly ISlot252UserDataProvider _userDataProvider;
        private readonly IResponseModifier<SpinResponse> _modifier;
        private readonly ISlot262RandomReelsConfig _randomReelsConfig;

        public Slot264ProviderRegistrar(
            ISlot252UserDataProvider userDataProvider,
            IResponseModifier<SpinResponse> modifier,
            ISlot262RandomReelsConfig randomReelsConfig)
        {
            _userDataProvider = userDataProvider;
            _modifier = modifier;
            _randomReelsConfig = randomReelsConfig;
        }

        protected override void RegisterSpinProvider(IProviderFactory factory)
        {
            factory.Register<SpinGameResponse, SpinResponse>(
                new Slot252SpinResponseProvider(_userDataProvider, _modifier));
        }
        
        protected override void RegisterStartGameProvider(IProviderFactory factory)
        {
            // The first configured respin icon id fills the reels on start; First throws
            // InvalidOperationException if RespinIconsIds is empty, so registration fails at that
            // point.
            int emptyIconId = _randomReelsConfig.RespinIconsIds.First();
            factory.Register<Slots.Common.API.Model.Machine.StartGameResponse, Core.ReelNetAPI.StartGameResponse>(
                new Slot264StartGameResponseProvider(emptyIconId));
        }
    }
}

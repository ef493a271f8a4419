/*
 * Graphics parameters for this slot: a Maas footer, the global provider factory, scatter icons
 * taken from the icons config, separated resource naming and two icon enumerators. The regular
 * enumerator reads the SpinResponse, and the scatter enumerator reads the Maas spin model. Both
 * get the same regular and mystery icon ids and the same two numeric arguments.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot383.Configs;
using TelmeRia.Slot.Slot.Slot383.Enumerators;
using TelmeRia.Slot.Slot.Slot383.Model;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot383
{
    internal class Slot383SlotParams : DefaultGraphicsSlotParams
    {
        private readonly Slot383IconsConfig _iconsConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseProvider<Slot383MaasSpinModel> _maasSpinResponseProvider;
        private readonly IFakeReelsProvider _fakeReelsProvider;

        public Slot383SlotParams(
            Slot383IconsConfig iconsConfig, 
            IResponseProvider<SpinResponse> responseProvider,
            IFakeReelsProvider fakeReelsProvider,
            IResponseProvider<Slot383MaasSpinModel> maasSpinResponseProvider)
        {
            _iconsConfig = iconsConfig;
            _responseProvider = responseProvider;
            _fakeReelsProvider = fakeReelsProvider;
            _maasSpinResponseProvider = maasSpinResponseProvider;
            FooterType = FooterType.Maas;
            UseGlobalProviderFactory = true;
            // ToList copies the ids into a new list once, at construction time.
            ScatterIcons = iconsConfig.ScatterIconIds.Select(i => new IconDescr(i)).ToList();
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new SeparatedResourceNameConvention();
        }

        /// <summary>
        /// This enumerator is driven by the regular spin response.
        /// </summary>
        public override IIconEnumerator CreateIconEnumerator()
        {
            return new Slot383IconEnumerator(
                _responseProvider,
                _fakeReelsProvider,
                _iconsConfig.RegularIconIds, 
                _iconsConfig.MysteryIconIds,
                5,
                3
                );
        }

        /// <summary>
        /// This method is not an override, so the base class never calls it, and callers must
        /// request it directly.
        /// </summary>
        public IIconEnumerator CreateScatterIconEnumerator()
        {
            return new Slot383ScatterIconEnumerator(
                _maasSpinResponseProvider,
                _fakeReelsProvider,
                _iconsConfig.RegularIconIds, 
                _iconsConfig.MysteryIconIds,
                5,
                3
                );
        }
    }
}

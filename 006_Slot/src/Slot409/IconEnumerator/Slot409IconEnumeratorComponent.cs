/*
 * Multi-engine icon enumerator component for this slot. PrepareEnumerator reads the initial reels
 * and the start-game spin response, marks each engine active or inactive through its reel mapping,
 * and seeds each engine's enumerator with either its slice of the real reels or fake reels.
 * GetIconsRandomFunc chooses the random icon source for each engine: big regular icons for the
 * free-spin big-icon engine, regular icons for the other free-spin mode engines, and the base
 * behaviour for every other engine.
 */
using System.Linq;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot409.Configs;
using Monosyne.Ext.Utils;
using ReelsEngine;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot409.IconEnumerator
{
    public class Slot409IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly Slot409IconsConfig _iconsConfig;
        private readonly Slot409SwitcherConfig _switcherConfig;
        private readonly Slot409ReelEnginesConfig _reelEnginesConfig;

        public Slot409IconEnumeratorComponent(
            Slot409IconsConfig iconsConfig, 
            Slot409SwitcherConfig switcherConfig,
            Slot409ReelEnginesConfig reelEnginesConfig)
        {
            _iconsConfig = iconsConfig;
            _switcherConfig = switcherConfig;
            _reelEnginesConfig = reelEnginesConfig;
        }

        protected override void PrepareEnumerator()
        {
            var reels = ReelsProbe.ToLineReel(GetInitialReels);
            var response = MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse;
            for (int i = 0; i < _multiEnvironment.EnginesCount; i++)
            {
                var reelMapping = _reelMappings[i];

                // Spun reels are set for every engine, whether active or not.
                _iconEnumerators[i].SetSpinedReels(_multiRegularSpinReels[i]);

                // The engine's activity is stored on the shared response holder before it decides
                // below which initial reels this engine gets.
                _responseHolder.IsActiveEngines[i] = reelMapping.IsActive(reels, response);

                // Active engines get their own sub-view of the real reels. Inactive engines, and
                // the free-spin big-icon engine even when active, get fake reels sized by the
                // mapping's bounds.
                _iconEnumerators[i].SetInitialReels(
                    _responseHolder.IsActiveEngines[i] && i != _reelEnginesConfig.FreeSpinBigIconEngineId
                        ? ReelsProbe.ToLineReel(reelMapping.ExtractSubViewReels(reels))
                        : CreateFakeInitialReels(i,
                            reelMapping.Bounds.Width,
                            reelMapping.Bounds.Height));
            }
        }

        protected override System.Func<int, int> GetIconsRandomFunc(int index)
        {
            // This check comes first, so the big-icon engine gets big icons even if it is also
            // listed among the free-spin mode engines.
            if (_reelEnginesConfig.FreeSpinBigIconEngineId == index)
            {
                return x => _iconsConfig.RegularBigIconsIds.RandomElement();
            }
            else if (_switcherConfig.GetModeEngineIndexes(_switcherConfig.FreeSpinSlotMode).Contains(index))
            {
                return x => _iconsConfig.RegularIcons.RandomElement(); 
            }
            else
            {
                return base.GetIconsRandomFunc(index);
            }
        }
    }
}

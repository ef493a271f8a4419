/*
 * On initialisation, registers one sound node per configured scatter sound with
 * Slot356ScatterSoundNodeProvider under its icon tag, so the scatter win animation can later look
 * up a sound by tag.
 */
using TelmeRia.Core;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot356.Configs;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Core.Sounds;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.WinAnimation
{
    public class Slot356ScatSoundComponent : SlotComponent
    {
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly Slot356ScatterSoundNodeProvider _soundNodeProvider;
        private readonly Slot356IconsConfig _iconsConfig;

        public Slot356ScatSoundComponent(ISlotSceneProvider sceneProvider,
            Slot356ScatterSoundNodeProvider soundNodeProvider,
            Slot356IconsConfig iconsConfig)
        {
            _sceneProvider = sceneProvider;
            _soundNodeProvider = soundNodeProvider;
            _iconsConfig = iconsConfig;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);

            // For each sound id, the node named scat_trigger_ followed by the id is looked up, so
            // id 3 finds scat_trigger_3. When two ids map to the same tag, only the later one
            // stays registered.
            foreach (int soundId in _iconsConfig.IconsTagBySoundId.Keys)
            {
                var node = _sceneProvider.SoundScene.FindById<AbstractNode>($"scat_trigger_{soundId}").ExtractSound();
                _soundNodeProvider.Collect(_iconsConfig.IconsTagBySoundId[soundId], node);
            }
        }
    }
}

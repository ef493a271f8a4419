using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot57
{
    /// <summary>
    /// The free-fall slots' icon model: the default icons and sounds, and the sound of the win icons exploding
    /// (the sound scene's "explode_&lt;icon&gt;" node, or its "explode" node for any icon).
    /// </summary>
    public class FreeFallIconModel : DefaultIconModel
    {
        private const string ExplodeSoundName = "explode";
        private readonly ContainerNode _sounds;

        public FreeFallIconModel(ContainerNode icons, ContainerNode sounds, IIconNameConvention nameConvention, IList<IconDescr> longIcons, string[] animationNames)
            : base(icons, sounds, nameConvention, longIcons, animationNames)
        {
            _sounds = sounds;
        }

        /// <summary>The explosion sound of the icon (-1: no icon but wilds won); null if the scene has none.</summary>
        public SoundPlayerNode GetExplodeSound(int iconId)
        {
            var sounds = _sounds?.Descendants().OfType<SoundPlayerNode>().ToList();
            if (sounds == null)
                return null;
            return sounds.FirstOrDefault(node => node.Id == ExplodeSoundName + "_" + iconId)
                ?? sounds.FirstOrDefault(node => node.Id == ExplodeSoundName);
        }
    }
}

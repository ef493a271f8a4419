/*
 * Supplies the resource and node names a slot machine needs: its package, the icon scene and icon
 * name patterns, the line, icon and animated-icon holders, the slot start and end holders, the
 * line and reel-bound files, sound and animation names, and the anticipator templates. Every
 * property getter is marked NotNull, so an implementation has to return a string, never null.
 */
using JetBrains.Annotations;

namespace TelmeRia.Slot
{
    public interface IResourceNameConvention
    {
        /// <summary>
        /// This is the only member that takes an argument: the package name depends on the sub-game
        /// id. Its result carries no NotNull mark.
        /// </summary>
        string GetMachinePackageName(int subGameId);
        string IconsSceneName { [NotNull] get; }
        string StaticIconNamePattern { [NotNull] get; }
        string AnimIconNamePattern { [NotNull] get; }
        string LinesHolderName { [NotNull] get; }
        string IconsHolderName { [NotNull] get; }
        string AnimIconHolderName { [NotNull] get; }
        
        string SlotStartHolderName { [NotNull] get; }
        
        string SlotEndHolderName { [NotNull] get; }
        
        string LinesWidthName { [NotNull] get; }
        string SoundSceneName { [NotNull] get; }
        string AnimationName { [NotNull] get; }
        
        string LineFile { [NotNull] get; }
        string LineConfigFile { [NotNull] get; }
        string FrameLineFile { [NotNull] get; }

        string ReelBoundFileName { [NotNull] get; }        
        
        string LineTexture { [NotNull] get; }
        
        string AnticipatorsPath { [NotNull] get; }
        string AnticipatorTemplate { [NotNull] get; }
        string AnticipatorBgTemplate { [NotNull] get; }
        string AnticipatorsContainerTemplate { [NotNull] get; }
        string AnticipatorsBgContainerTemplate { [NotNull] get; }
    }
}

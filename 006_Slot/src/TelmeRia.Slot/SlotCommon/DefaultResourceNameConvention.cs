namespace TelmeRia.Slot.SlotCommon
{
    /// <summary>
    /// The names under which a slot's package (game{id}) holds its scenes, nodes and line files, as most slots name
    /// them; a slot whose package names them otherwise overrides the names it changes.
    /// </summary>
    public class DefaultResourceNameConvention : IResourceNameConvention
    {
        public virtual string GetMachinePackageName(int subGameId) => "game" + subGameId;

        public virtual string IconsSceneName => "slot/icons.object";
        public virtual string StaticIconNamePattern => "icon_{0}";
        public virtual string AnimIconNamePattern => "anim_icon_{0}";
        public virtual string LinesHolderName => "lines";
        public virtual string IconsHolderName => "icons_holder";
        public virtual string AnimIconHolderName => "anim_icons_holder";

        public virtual string SlotStartHolderName => "slot_start";

        public virtual string SlotEndHolderName => "slot_end";

        public virtual string LinesWidthName => "lines_width";
        public virtual string SoundSceneName => "slot/sounds.object";
        public virtual string AnimationName => "anim";

        public virtual string LineFile => "slot/colorSheet.json";
        public virtual string LineConfigFile => "slot/lines.json";
        public virtual string FrameLineFile => "slot/frameSheet.json";

        public virtual string ReelBoundFileName => "slot/reelBounds.json";

        /// <summary>No texture: the lines are drawn plain.</summary>
        public virtual string LineTexture => string.Empty;

        public virtual string AnticipatorsPath => "slot/anticipators/scene.object";
        public virtual string AnticipatorTemplate => "anticipator_";
        public virtual string AnticipatorBgTemplate => "anticipator_bg_";
        public virtual string AnticipatorsContainerTemplate => "anticipators";
        public virtual string AnticipatorsBgContainerTemplate => "anticipators_bg";
    }
}

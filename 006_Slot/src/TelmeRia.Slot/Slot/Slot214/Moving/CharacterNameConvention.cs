/*
 * Builds scene ids for one character's movable icons by adding fixed suffixes to the name given at
 * construction, so a name "x" gives "x_holder", "x_sound" and so on. Some ids, such as "change",
 * "default", "show" and "hide", are the same whatever the name.
 */
using TelmeRia.Slot.Slot.Slot182.Bugs;

namespace TelmeRia.Slot.Slot.Slot214.Moving
{
    public class CharacterNameConvention : IMovableIconsNameConvention
    {
        private readonly string _name;

        public CharacterNameConvention(string name)
        {
            _name = name;
        }

        public string IconsHolderId => _name + "_holder";

        public string IconSoundId => _name + "_sound";

        /// <summary>
        /// A format string with one placeholder that the caller fills in. It does not depend on the
        /// character name.
        /// </summary>
        public string IconPattern => "icon_{0}";

        public string IconMoveAnimationId => _name + "_move";

        public string ChangeAnimationId => "change";
        public string LeaveAnimationId => _name + "_leave";

        public string ActiveIconStateId => _name + "_static";

        public string InactiveIconStateId => "default";

        public string ShowIconStateId => "show";

        public string HideIconStateId => "hide";
    }
}

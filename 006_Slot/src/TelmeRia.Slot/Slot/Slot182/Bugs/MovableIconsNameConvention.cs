using TelmeRia.Slot.Slot.Slot214.Moving;

namespace TelmeRia.Slot.Slot.Slot182.Bugs
{
    /// <summary>
    /// The names of a kind of moving icons (268's walking wilds: "r2l", "l2r", "collision"), given by its name as slot
    /// 214's characters' are (CharacterNameConvention).
    /// </summary>
    public class MovableIconsNameConvention : CharacterNameConvention
    {
        public MovableIconsNameConvention(string name) : base(name)
        {
        }
    }
}

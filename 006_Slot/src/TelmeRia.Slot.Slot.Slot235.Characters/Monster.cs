/*
 * Describes one monster through its fixed id, stage, icon, display name and dragon flag, plus
 * defeat and multiplier state that other code sets.
 */
namespace TelmeRia.Slot.Slot.Slot235.Characters
{
    internal class Monster
    {
        public int Id { get; }
        public string Name { get; }
        public bool Dragon { get; }
        public int IconId { get; }
        public int StageId { get; }

        public bool Defeated { get; set; }
        public double Multiplier { get; set; }

        /// <summary>
        /// The dragon flag defaults to false, so ordinary monsters can be built without passing it.
        /// </summary>
        public Monster(int id, int stageId, int iconId, string name, bool dragon = false)
        {
            Id = id;
            Name = name;
            IconId = iconId;
            StageId = stageId;
            Dragon = dragon;
        }
    }
}

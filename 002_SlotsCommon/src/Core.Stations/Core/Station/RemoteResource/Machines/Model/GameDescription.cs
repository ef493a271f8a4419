/*
 * Describes one game: its id, version bounds, name, level, priority and flags. Equality is decided
 * by id alone.
 */
using System;

namespace  Slots.Common.RemoteResource.Machines.Model
{
    public class GameDescription : IEquatable<GameDescription>
    {
        private int    _id;
        private string _resourceName;

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                // ResourceName is derived whenever Id is set, so Id 42 gives game42. It stays null
                // until Id is first assigned.
                _resourceName = "game" + _id;
            }
        }
        public string ResourceName       => _resourceName;
        public string MinVersion         { get; set; }
        public string MaxVersion         { get; set; }
        public string Name               { get; set; }
        public int    Level              { get; set; }
        public bool   GoldenRoom         { get; set; }
        public int    Priority           { get; set; }
        public bool   UnderMaintenance   { get; set; }

        public bool Equals(GameDescription other)
        {
            // Only Id is compared, so two descriptions with different names or versions but the
            // same id are equal.
            return other != null && Id == other.Id;
        }

        public override string ToString()
        {
            return $"{Name} (id = {Id}, level = {Level}, priority = {Priority})";
        }
    }
}

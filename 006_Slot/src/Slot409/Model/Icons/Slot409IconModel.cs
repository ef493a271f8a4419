/*
 * Holds a reel and line position with value equality, so equal positions match as dictionary keys
 * or set members.
 */
namespace TelmeRia.Slot.Slot.Slot409.Model.Icons
{
    public class Slot409IconModel
    {
        public int Line { get; }
        public int Reel { get; }
        
        public Slot409IconModel(int reel, int line)
        {
            Line = line;
            Reel = reel;
        }

        public override bool Equals(object obj)
        {
            // An exact type comparison, so an instance of a derived type never equals a base
            // instance.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
    
            var config = (Slot409IconModel)obj;
            return Reel == config.Reel && Line == config.Line;
        }
    
        public override int GetHashCode()
        {
            // Combines Reel then Line with the 17/23 multiply-add, so positions that are equal
            // under Equals always hash the same.
            int hash = 17;
            hash = hash * 23 + Reel.GetHashCode();
            hash = hash * 23 + Line.GetHashCode();
            return hash;
        }
    }
}

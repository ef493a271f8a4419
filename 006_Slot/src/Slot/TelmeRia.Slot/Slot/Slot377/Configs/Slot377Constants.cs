/*
 * Holds fixed string keys: a sticky holder id and pick bonus names, where PickBonusRoute is
 * compared with NextRoute by the condition registrar.
 */
namespace TelmeRia.Slot.Slot.Slot377.Configs
{
    public class Slot377Constants
    {
        public const string StickyHolder = "sticky_holder";
        
        public const string PickBonusRoute = "playBonusGame";
        public const string PickBonusPlay = "pickBonusPlay";
        public const string PickBonusRestore = "pickBonusRestore";
        public const string PickBonusEnd = "pickBonusEnd";
    }
}

using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot108
{
    /// <summary>The burnt wilds' icons: a line or scatter animation draws a burning wild as its burnt icon.</summary>
    class Slot108SubstituteWildComponent : SubstituteWildComponent
    {
        private readonly Slot108SubstituteIconIdManager _iconIdManager;

        public Slot108SubstituteWildComponent(Slot108SubstituteIconIdManager iconIdManager)
        {
            _iconIdManager = iconIdManager;
        }

        public int GetIconId(int iconId, int reel, int row)
        {
            return _iconIdManager.GetIconId(iconId);
        }
    }
}

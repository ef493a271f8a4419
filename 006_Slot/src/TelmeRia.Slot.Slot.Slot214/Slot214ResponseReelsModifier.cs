/*
 * Response modifier that rewrites icon ids in place whenever the slot mode is anything but Main.
 * Every ViewReels entry found as a key in BigIconsIds is replaced by its mapped id. The flag
 * starts false, so responses pass through unchanged until a SlotModeChanged message arrives.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot214.Features
{
    public class Slot214ResponseReelsModifier : ListenerSlotComponent,
        IResponseModifier<SpinResponse>,
        IListener<Slot214Events.SlotModeChanged>
    {
        private bool _needModify;

        public void Modify(SpinResponse current, SpinResponse previous)
        {
            if (!_needModify)
            {
                return;
            }

            foreach (var reel in current.ViewReels)
            {
                for (var i = 0; i < reel.Count; i++)
                {
                    var iconId = reel[i];

                    if (Slot214Constants.BigIconsIds.ContainsKey(iconId))
                    {
                        // Writes into the current response's own reel lists, so every later
                        // consumer of this response sees the mapped ids.
                        reel[i] = Slot214Constants.BigIconsIds[iconId];
                    }
                }
            }
        }

        public void Handle(Slot214Events.SlotModeChanged message)
        {
            _needModify = message.Mode != Slot214Events.Mode.Main;
        }
    }
}

/*
 * Drives reel nudges: it starts a single reel spinning with a direction-scaled velocity and flags
 * that reel as nudging in the icon enumerator. It also attaches one-shot handlers to reel engine
 * events: one clears the nudging flag once the slots stop, and one applies win tapes and corrects
 * the reel when a reel accelerates. The CorrectIndex override writes mapped win indices only for
 * positions inside the row count.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot109;
using TelmeRia.Slot.Slot.Slot175;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot205.Nudging
{
    internal class Slot205IconMovingComponent : Slot175IconMovingComponent
    {
        public void SubscribeSlotStopAction(Slot175MovingData data)
        {
            // The local handler removes itself on its first call, so each subscription clears the
            // nudging flag once.
            ReelEngine.SlotsStoped += StopAction;
            
            void StopAction()
            {
                ReelEngine.SlotsStoped -= StopAction;
                IconEnumerator.SetNudgingActive(data.Reel, false);
            }
        }
        
        public void SubscribeCorrectAction(Slot175MovingData data)
        {
            ReelEngine.ReelAccelerated += CorrectAction;

            void CorrectAction(int reel)
            {
                // After a correction the handler stays attached until the next ReelAccelerated
                // event, which finds Corrected set and detaches it. The reel argument is not
                // compared, so any reel's acceleration corrects data.Reel.
                if (data == null || data.Corrected)
                {
                    ReelEngine.ReelAccelerated -= CorrectAction;
                    return;
                }

                data.Corrected = true;
                IconEnumerator.SetWinTapes(data.Reel, data.ReelIcons);
                CorrectReel(data.Reel, data);
            }
        }
        
        public void StartMovingProcess(MovingData data)
        {
            var vec = new Vector2D(Velocity.X, Velocity.Y);
            IconEnumerator.SetNudgingActive(data.Reel, true);
            vec *= data.Direction;
            ReelEngine.Start(data.Reel, vec, 30f);
        }

        protected override void CorrectIndex(int reel, int posInReel, uint enumerationId, int correction)
        {
            // Only positions 0 to LineCount-1 (0 to 3) are written, so -1 or 4 is dropped.
            if (posInReel < 0 || posInReel >= Slot205Constants.LineCount)
            {
                return;
            }

            var slot205Enumerator = IconEnumerator as Slot205SymbolEnumerator;
            slot205Enumerator?.SetMappedWinIndex(reel, posInReel, enumerationId + (uint)correction);
        }
    }
}

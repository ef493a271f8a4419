/*
 * Finds the lines that are fully covered by the jackpot icon or sticky positions in the current or
 * the previous spin response. The jackpot level is that line count minus one. The result also says
 * whether the level is new, judged by the previous response's progress values.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins.Jackpot
{
    public class Slot293ReadyJackpotProvider
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly int _jackpotIconId;

        /// <summary>
        /// The icon id matched on every reel can be injected; otherwise the default value is used.
        /// </summary>
        public Slot293ReadyJackpotProvider( IResponseProvider<SpinResponse> response, IGraphicsSlotParams slotParams, int jackpotIconId = 17)
        {
            _response = response;
            _slotParams = slotParams;
            _jackpotIconId = jackpotIconId;
        }

        public Slot293ReadyJackpotsInfo GetReadyJackpots(bool currentSpin = true)
        {
            var ids = new List<int>();
            // For the previous spin, a BonusRoom of 0 returns level -1 with no lines.
            if (!currentSpin && _response.Previous.BonusRoom == 0)
            {
                return new Slot293ReadyJackpotsInfo(-1, ids, false);
            }
            
            var viewReels = currentSpin ? _response.Current.ViewReels : _response.Previous.ViewReels;    
            var stickyIndexes = currentSpin ? _response.Current.StickyIndexes : _response.Previous.StickyIndexes;

            for (var line = 0; line < _slotParams.LineCount; line++)
            {
                var isMatched = true;
                for (var reel = 0; reel < _slotParams.ReelCount; reel++)
                {
                    var index = viewReels.GetPosition(reel, line);
                    // A cell counts if it shows the jackpot icon or its flat position is sticky.
                    // One miss on any reel fails the line, although the loop keeps scanning.
                    if (viewReels[reel][line] != _jackpotIconId && !stickyIndexes.Contains(index))
                    {
                        isMatched = false;
                    }
                }

                if (isMatched)
                {
                    ids.Add(line);
                }
            }

            var jackpotId = ids.Count - 1;
            return new Slot293ReadyJackpotsInfo(jackpotId, ids, IsNewJackpot(jackpotId));
        }

        private bool IsNewJackpot(int id)
        {
            // With no previous response or no level, the level is never reported as new.
            if (_response.Previous == null || id < 0) return false;
            const int jackpotCounterOffset = 3;
            // The progress slot is level+3, so level 1 reads index 4; any value other than 1 marks
            // the level as new.
            return _response.Previous.GetProgressValue(id + jackpotCounterOffset) != 1;
        }
    }
    
    /// <summary>
    /// Immutable result holding the level, whether it is new, and the filled line indexes.
    /// </summary>
    public class Slot293ReadyJackpotsInfo
    {
        public int JackpotId { get; }
        public bool IsNew { get; }
        public IList<int> LinesIds { get; }

        public Slot293ReadyJackpotsInfo(int jackpotId, IList<int> linesIds, bool isNew)
        {
            JackpotId = jackpotId;
            LinesIds = linesIds;
            IsNew = isNew;
        }
    }
}

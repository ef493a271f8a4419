/*
 * Decides for each spin response whether the game is in free-spin mode and rewrites the two Zeus
 * icon ids in the view reels in place to match. In free-spin mode id 14 becomes 2; otherwise 2
 * becomes 14. ProcessResponse sets the mode before rewriting. The public SetSpinsMode overloads
 * and ChangeIcons can also be called separately, in which case ChangeIcons uses whichever mode was
 * set last.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ResponseProcessors;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot109.Response {
    public class Slot109ResponseProcessor : IResponseProcessor {
        private const int FreeSpinsZeusId = 2;
        private const int OrdinarySpinsZeusId = 14;

        /// <summary>
        /// The icon id searched for and its replacement, both set by SetSpinsMode; they stay 0
        /// until the first call.
        /// </summary>
        private int _checkedValue;
        private int _correctedValue;
        private int _previousFreeSpinsCount;

        public void ProcessResponse(SpinGameResponse response) {
            SetSpinsMode(response.spinResult);
            ChangeIcons(response.spinResult.viewReels);
        }

        private void SetSpinsMode(SpinResult response) {
            // && binds before ||. Example: freeSpins 9 of 10 gives free mode, while 10 of 10 does
            // not. The exception is a response that follows one with freeSpins 1, which still
            // counts as free mode.
            var isFreeSpinMode = response.freeSpins > 0 && response.freeSpins != response.totalFreeSpins ||
                                 _previousFreeSpinsCount == 1;
            SetSpinsMode(isFreeSpinMode);
            _previousFreeSpinsCount = response.freeSpins;
        }

        public void SetSpinsMode(SpinResponse response) {
            var isFreeSpinMode = response.CurrentFreeSpins > 0;
            SetSpinsMode(isFreeSpinMode);
        }

        public void SetSpinsMode(bool mode) {
            if (mode) {
                _checkedValue = OrdinarySpinsZeusId;
                _correctedValue = FreeSpinsZeusId;
            } else {
                _checkedValue = FreeSpinsZeusId;
                _correctedValue = OrdinarySpinsZeusId;
            }
        }

        public void ChangeIcons(List<List<int>> reels) {
            for (var i = 0; i < reels.Count; i++) {
                for (var j = 0; j < reels[i].Count; j++) {
                    if (reels[i][j] == _checkedValue) {
                        reels[i][j] = _correctedValue;
                    }
                }
            }
        }
    }
}

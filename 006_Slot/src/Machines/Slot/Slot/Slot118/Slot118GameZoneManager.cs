/*
 * Reads game-zone numbers from the spin response held in Response, which is refreshed from the
 * stop state's current response each time InitGame is entered. Zone 0 is the main engine, positive
 * values are additional zones, and -1 stands for having no response.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118GameZoneManager : SlotComponent
    {
        /// <summary>
        /// Returned by both zone properties when Response is null. Because it is below 0, none of
        /// the "&gt; 0" or "== 0" checks count it as a zone.
        /// </summary>
        private const int RegularActiveGameZone = -1;

        public SpinResponse Response { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            GameStateMachine.InitGame.Entering += SetResponse;
        }

        public override void Unsubscribe()
        {
            GameStateMachine.InitGame.Entering -= SetResponse;
            base.Unsubscribe();
        }

        private void SetResponse()
        {
            // Taken when InitGame is entered, so the zone values reflect the response that the
            // stop state last held.
            Response = GameStateMachine.Stop.CurrentResponse;
        }

        public int NextGameZone => Response?.GetNextGameZoneFeature(ActiveGameZone) ?? RegularActiveGameZone;
        /// <summary>
        /// Uses the first entry of ActiveGameZones. First() throws if that sequence is empty.
        /// </summary>
        public int ActiveGameZone => Response?.ActiveGameZones.First() ?? RegularActiveGameZone;
        public bool IsAdditionalEngineActive => ActiveGameZone > 0;
        public bool IsMainEngineActive => !IsAdditionalEngineActive;

        /// <summary>
        /// For example, active 0 and next 2 gives true. With no response both are -1, which gives
        /// false.
        /// </summary>
        public bool WillEngineBeSwitched => ActiveGameZone != NextGameZone;

        public bool IsMainEngineActiveForCurrentAndNextSpin =>
            ActiveGameZone == 0 && NextGameZone == 0;
        
        /// <summary>
        /// True whenever an additional zone is active now, the same test as
        /// IsAdditionalEngineActive.
        /// </summary>
        public bool WillMainEngineBeActivated => ActiveGameZone > 0;
    }
}

/*
 * Keeps the four locked-row overlays, named row_5 through row_8 in the slot scene, in step with
 * the server's list of locked zones. InitializeLockedZones must run first: it builds the id list
 * that UpdateLockedZonesAsync walks, and it resets each found overlay to "default" and makes it
 * visible. On each update, an overlay that is already hidden is skipped. An overlay with no
 * matching zone is unlocked and hidden, and a matching one shows that zone's remaining counter.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Linq;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin
{
    public class Slot354LockedZonesController
    {
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IResponseProvider<Slot354MaasSpinModel> _responseProvider;
        /// <summary>
        /// Stays null until InitializeLockedZones runs. It holds "row_5" to "row_8" in that order.
        /// </summary>
        private List<string> _lockedZonesId;
        
        private const int MinLockedId = 5;
        private const int MaxLockedId = 8;
        private const string ZoneContainerIdPattern = "row_{0}";
        private const string CounterTextId = "row_counter";

        public Slot354LockedZonesController(ISlotSceneProvider sceneProvider,
            IResponseProvider<Slot354MaasSpinModel> responseProvider)
        {
            _sceneProvider = sceneProvider;
            _responseProvider = responseProvider;
        }

        public void InitializeLockedZones()
        {
            _lockedZonesId = new List<string>();
            for (var i = MinLockedId; i <= MaxLockedId; i++)
            {
                var id = string.Format(ZoneContainerIdPattern, i);
                _lockedZonesId.Add(id);

                var lockedZoneUiControl = _sceneProvider.SlotScene.FindById<ControlNode>(id);
                if (lockedZoneUiControl != null)
                {
                    lockedZoneUiControl.PostStateMachineEvent("default");
                    lockedZoneUiControl.Visible = true;
                }
            }
        }

        /// <summary>
        /// A null model makes no changes. Cancellation is caught, so a cancelled update just
        /// returns, and overlays not yet visited keep their previous state.
        /// </summary>
        public async Task UpdateLockedZonesAsync(Slot354RespinLockedZones lockedZones, 
            CancellationToken token, bool animated = true)
        {
            try
            {
                var currentLockedZonesModel = lockedZones;
                if (currentLockedZonesModel == null)
                {
                    return;
                }

                foreach (var id in _lockedZonesId)
                {
                    var lockedZoneControl = _sceneProvider.SlotScene.FindById<ControlNode>(id);

                    // Overlays that were hidden are never shown again by this method. Only
                    // InitializeLockedZones resets them to "default".
                    if (lockedZoneControl.GetCurrentStateId() == "hide")
                    {
                        continue;
                    }

                    var matchedControl = GetMatchedControl(currentLockedZonesModel, lockedZoneControl);
                    var counterText = lockedZoneControl.FindById<TextRendererNode>(CounterTextId);

                    if (matchedControl == null)
                    {
                        // The animated path waits for the unlock event and then the hide event.
                        // The instant path also sets Visible to false, because it plays no
                        // transition.
                        if (animated)
                        {
                            await lockedZoneControl.PostStateMachineEventAsync("unlock", token);
                            await lockedZoneControl.PostStateMachineEventAsync("hide", token);
                        }
                        else
                        {
                            lockedZoneControl.PostStateMachineEvent("hide");
                            lockedZoneControl.Visible = false;
                        }
                        continue;
                    }

                    counterText.TextLineRenderer.Text = matchedControl.RemainingCounter.ToString();
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Matches by the last character of the zone name, so a zone named "zone7" matches the
        /// overlay "row_7". If Locked is null the result is null, and every visible overlay is then
        /// treated as unlocked.
        /// </summary>
        private Slot354RespinLockedZone GetMatchedControl(Slot354RespinLockedZones currentLockedZonesModel, 
            ControlNode lockedZoneUiControl)
        {
            return currentLockedZonesModel.Locked?.FirstOrDefault(l =>
                string.Format(ZoneContainerIdPattern, l.Zone.Substring(l.Zone.Length - 1)).Equals(lockedZoneUiControl.Id));
        }
    }
}

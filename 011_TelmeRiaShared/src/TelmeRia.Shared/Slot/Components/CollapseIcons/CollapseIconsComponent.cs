using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Components;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Shared.Slot.Components.CollapseIcons
{
    // The icons the server collapsed on the previous spin (the response's previous collapsed icons) are shown, when
    // the reels stop, as one more win line over their positions on the reel, the way slot 57's respin recovery does.
    // A guess: only the builders of 154 and 166 name this component; its behaviour is taken from slot 57's use of
    // the same response field.
    internal class CollapseIconsComponent : ListenerSlotComponent
    {
        public override void Initialize()
        {
            base.Initialize();
            GameStateMachine.Stop.Entered += OnStop;
        }

        public override void Deinitialize()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.Stop.Entered -= OnStop;
            }

            base.Deinitialize();
        }

        private void OnStop()
        {
            var response = CurrentResponse;
            var collapsedIcons = response?.PreviousCollapsedIcons?.Cast<CollapsedIcon>().ToList();

            if (collapsedIcons == null || collapsedIcons.Count == 0)
            {
                return;
            }

            var line = new Line { IconsIndexes = new List<int>(collapsedIcons.Select(icon => icon.positionOnReel)) };
            response.WinLines.Add(line);
        }
    }
}

/*
 * Groups the server's frame changes by the position of each group's first entry, for the windmill
 * trigger display. It reads the spin response, or the start-game response before any spin. Every
 * step of each group is copied as a from, to and point entry, while the frame state provider keeps
 * only the first step.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Data
{
    public class Slot369WindMillTriggerStateProvider
    {
        readonly IResponseProvider<Slot369MaasSpinModel> _spinResponseProvider;
        readonly IResponseProvider<Slot369MaasStartGameModel> _startResponseProvider;
        public Slot369WindMillTriggerStateProvider(IResponseProvider<Slot369MaasSpinModel> spinResponseProvider,
                                                IResponseProvider<Slot369MaasStartGameModel> startResponseProvider)
        {
            _spinResponseProvider = spinResponseProvider;
            _startResponseProvider = startResponseProvider;
        }

        public Slot369WindMillIconsDto GetTriggerState()
        {
            // The null-conditional operator treats a missing spin response the same as one without
            // frames, and both fall back to the start-game data below.
            Slot369FrameDto frames = _spinResponseProvider.Current?.Frames;
            var recoveryFrames = _startResponseProvider.Current;

            var windMillIcons = new Slot369WindMillIconsDto();
            windMillIcons.Icons = new Dictionary<string, List<Slot369WindMillIconsFramesDto>>();

            if(frames == null)
            {
                frames = recoveryFrames.Frames;
            }
            
            // With no changes an empty Icons dictionary is returned, never null.
            if(frames.framesInfo.changes != null)
            {
                foreach(var item in frames.framesInfo.changes)
                {
                    var change = item[0];
                    var changes = new List<Slot369WindMillIconsFramesDto>();
                    foreach(var change2 in item)
                    {
                        var toAdd = new Slot369WindMillIconsFramesDto();
                        toAdd.From = change2.from;
                        toAdd.To = change2.to;
                        toAdd.Point = change2.position;
                        changes.Add(toAdd);
                    }
                    // The key is the first entry's position, and Dictionary.Add throws if two
                    // groups start at the same position.
                    windMillIcons.Icons.Add(change.position, changes); 
                }
            }
            return windMillIcons;
        }
    }
}

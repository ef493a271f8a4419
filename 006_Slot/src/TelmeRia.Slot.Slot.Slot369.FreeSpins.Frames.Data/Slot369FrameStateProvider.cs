/*
 * Builds the list of frame changes to show from the latest server response. GetCurrentState reads
 * the spin response, or the start-game response when no spin response exists yet. It turns the
 * first entry of each change group into a level transition, and each over-max reward into a
 * same-level change that carries a win amount. GetRecoveredState reads only the start-game
 * recovery block and gives one same-level change per recorded frame, so frames can be redrawn at
 * their stored levels without playing upgrades.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using TelmeRia.Slot.Slot.Slot369.Config;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Data
{
    public class Slot369FrameStateProvider 
    {
        IResponseProvider<Slot369MaasSpinModel> _spinResponseProvider;
        IResponseProvider<Slot369MaasStartGameModel> _startResponseProvider;
        IBetManagerProvider _betManagerProvider;
        int _linesCount;
        public Slot369FrameStateProvider(IBetManagerProvider betManagerProvider,
                                         IResponseProvider<Slot369MaasSpinModel> spinResponseProvider,
                                         IResponseProvider<Slot369MaasStartGameModel> startResponseProvider,
                                         Slot369Config config)
        {
            _linesCount = config.framesConfig.LinesCount;
            _betManagerProvider = betManagerProvider;
            _spinResponseProvider = spinResponseProvider;
            _startResponseProvider = startResponseProvider;
        }

        public Slot369FrameStateDto GetCurrentState()
        {
            // A null spin response means no spin has happened yet in this session, so the frames
            // come from the start-game response read on the next line.
            var data = _spinResponseProvider.Current;
            var recoveryData = _startResponseProvider.Current;

            Slot369FrameDto framesInfo;

            if(data == null)
            {
                framesInfo = recoveryData.Frames;
            }
            else
            {
                framesInfo = data.Frames;
            }
            var state = new Slot369FrameStateDto();
            state.Changes = new List<Slot369FrameStateChangeDto>();
            // With no frame data the caller still gets an empty, non-null Changes list and can
            // iterate over it safely.
            if(framesInfo == null) {
                return state;
            }

            var changes = framesInfo.framesInfo.changes;
            if(changes != null)
            {
                foreach(var ch in changes)
                {
                    // Only the first entry of each group is used here, so a group with several
                    // steps becomes a single from-to change. WinAmount stays 0, which
                    // Slot369FrameControl.UpdateStateAsync takes as an upgrade rather than a win.
                    var change = ch[0];
                    var changeDto = new Slot369FrameStateChangeDto();
                    changeDto.From = change .from;
                    changeDto.To = change.to;
                    changeDto.Point = change.position;
                    changeDto.StartPoint = change.fromPosition;
                    state.Changes.Add(changeDto);
                }
            }

            // Integer division gives the per-line value, and any remainder is dropped: 500 / 25 =
            // 20, and 510 / 25 is also 20.
            long betManager = _betManagerProvider.BetManager.FeatureValue / _linesCount;
            var overmaxs = framesInfo.framesInfo.overMaxLevelRewards;

            if(overmaxs != null)
            {
                foreach (var overmax in overmaxs)
                {
                    var level = overmax.level;
                    var changeDto = new Slot369FrameStateChangeDto();
                    changeDto.From = level;
                    changeDto.To = level;
                    changeDto.Point = overmax.position;
                    // The reward is scaled by the per-line value, so a reward of 3 at 20 per line
                    // gives a WinAmount of 60. From equals To, so the frame level does not change
                    // and only the win is shown.
                    changeDto.WinAmount = overmax.reward* betManager;
                    state.Changes.Add(changeDto);
                }
            }
                   
            return state;
        }

        /// <summary>
        /// Each recovered entry maps a point key to a level. From equals To, StartPoint is left
        /// null and WinAmount is 0, so consumers can place frames without playing upgrade or win
        /// animations.
        /// </summary>
        public Slot369FrameStateDto GetRecoveredState()
        {
            var startState = _startResponseProvider.Current;
            var state = new Slot369FrameStateDto();
            var framesRec = startState.FramesRecovery;
            state.Changes = new List<Slot369FrameStateChangeDto>();
            if(framesRec == null || framesRec.frames == null) {
                return state;
            }

            var frames = framesRec.frames;
            if (frames != null)
            {
                foreach (var item in frames)
                {
                    var changeDto = new Slot369FrameStateChangeDto();
                    changeDto.From = item.Value;
                    changeDto.To = item.Value;
                    changeDto.Point = item.Key;
                    state.Changes.Add(changeDto);
                }
            }

            return state;
        }
      
    }
}

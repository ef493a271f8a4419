/*
 * Builds a win state from the frames part of the current spin response, with one reward entry per
 * frame position, keyed by that position string. GetWinState reads the response provider on every
 * call. It turns each server reward into a level, a type, an optional coin amount and a parsed
 * grid position, and uses the frames config to translate non-coin reward values into type strings.
 */
using System;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using TelmeRia.Slot.Slot.Slot369.Config;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Data;
using Monosyne;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Data
{
    public class Slot369FrameWinStateProvider
    {
        private IResponseProvider<Slot369MaasSpinModel> _spinResponseProvider;
        private Slot369FramesConfig _framesConfig;

        public Slot369FrameWinStateProvider(
            IResponseProvider<Slot369MaasSpinModel> spinResponseProvider,
            Slot369FramesConfig framesConfig
        ) {
            _spinResponseProvider = spinResponseProvider;
            _framesConfig = framesConfig;
        }

        /**
         * Returns win state from the last SpinResponse
         */
        public Slot369FrameWinStateDto GetWinState()
        {
            var result = new Slot369FrameWinStateDto();
            // The dictionary is created before the null check, so a response without frames still
            // yields an empty rewards map rather than a null one.
            result.rewards = new Dictionary<string, Slot369FrameWinRewardDto>();
            var spinDto = _spinResponseProvider.Current.Frames;
            if (spinDto == null) {
                return result;
            }
            
            foreach (var inputReward in spinDto.framesInfo.rewards) {
                string point = inputReward.position;
                var newReward = new Slot369FrameWinRewardDto();
                newReward.level = inputReward.level;
                // A boxed long is a plain coin payout; any other value is turned into a string and
                // looked up in typeMapping, which leaves winAmount at its default.
                if (inputReward.reward is long)
                {
                    var rewardAmount = (long)inputReward.reward;
                    newReward.winAmount = rewardAmount;
                    newReward.type = Slot369FrameWinType.COINS;
                }
                else
                {
                    var typeStr = inputReward.reward.ToString();
                    newReward.type = _framesConfig.typeMapping[typeStr];
                }

                newReward.position = point;
                newReward.positionParsed = ConvertToVector(point);
                
                // Add throws if two rewards share a position, so positions must be unique within
                // one response.
                result.rewards.Add(point, newReward);
            }
            
            return result;
        }

        /// <summary>
        /// Reads the second and third underscore-separated pieces as integers, e.g. "a_2_3" gives
        /// (2, 3); the split keeps at most three pieces, so extra underscores stay in the third
        /// piece and make its parse fail.
        /// </summary>
        private Vector2D ConvertToVector(string point)
        {
            string[] splitted = point.Split(new char[] {'_'}, 3);
            var posX = int.Parse(splitted[1]);
            var posY = int.Parse(splitted[2]);
            return new Vector2D(posX, posY);
        }
    }
}

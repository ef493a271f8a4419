/*
 * Builds the red and green bottle progress data that drives the bottle fill animations. If the
 * current spin response carries a progression update, each bottle takes its data from that update.
 * Otherwise both bottles are rebuilt from the start-game state and always marked for update. In
 * both cases the highest checkpoint is mapped through the per-colour table in the config. Any
 * failure along the way yields the EMPTY value instead of an exception.
 */
using System;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot349.Configs;
using TelmeRia.Slot.Slot.Slot349.Model;
using TelmeRia.Slot.Slot.Slot349.Model.Spin;

namespace TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Data
{
    public class Slot349ProgressDataProvider : ISlot349ProgressDataProvider
    {
        private readonly IResponseProvider<Slot349MaasStartGameModel> _startGameResponseProvider;
        private readonly IResponseProvider<Slot349MaasSpinModel> _responseProvider;
        private readonly Slot349Config _config;

        public Slot349ProgressDataProvider(
            IResponseProvider<Slot349MaasStartGameModel> startGameResponseProvider,
            Slot349Config config, IResponseProvider<Slot349MaasSpinModel> responseProvider)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _config = config;
            _responseProvider = responseProvider;
        }

        public Slot349ProgressDto GetData()
        {
            try
            {
                // A null spin response and a null update both lead to restoring from the
                // start-game state. Both bottles use the same test, so they always come from the
                // same source.
                var red = _responseProvider.Current?.Progressions.Update == null
                    ? RestoreData(Slot349ProgressionColor.Red)
                    : UpdateData(Slot349ProgressionColor.Red);
                var green = _responseProvider.Current?.Progressions.Update == null
                    ? RestoreData(Slot349ProgressionColor.Green)
                    : UpdateData(Slot349ProgressionColor.Green);
                
                return new Slot349ProgressDto(red, green);
            }
            catch (Exception)
            {
                // Covers errors such as a missing progression block or a checkpoint outside the
                // mapping table.
                return Slot349ProgressDto.EMPTY;
            }
        }

        /// <summary>
        /// The bottle is marked for update only when the delta has entries. Its level comes from
        /// the highest total checkpoint, or 0 if there are none.
        /// </summary>
        private Slot349BottleProgressDto UpdateData(Slot349ProgressionColor color)
        {
            var data = UpdateBottleData(color);

            return new Slot349BottleProgressDto(
                data.CheckPointsDelta.Any(),
                GetCheckpointMapping(color,
                    data.CheckPointsTotal.Any() ? data.CheckPointsTotal.Max() : 0f));
        }

        /// <summary>
        /// Restored data is always marked for update, so the bottle is redrawn at its saved level,
        /// for example when the game starts.
        /// </summary>
        private Slot349BottleProgressDto RestoreData(Slot349ProgressionColor color)
        {
            var data = RestoreBottleData(color);

            return new Slot349BottleProgressDto(
                true,
                GetCheckpointMapping(color,
                    data.UserCheckPoints.Any() ? data.UserCheckPoints.Max() : 0f));
        }

        private Slot349BottleRestoreProgressionData RestoreBottleData(Slot349ProgressionColor color)
        {
            Slot349ScatsRestoreData currentScats =
                _startGameResponseProvider.Current.Progressions.State;
            return color == Slot349ProgressionColor.Green ? currentScats.GreenBowl : currentScats.RedBowl;
        }

        private Slot349BottleUpdateProgressionData UpdateBottleData(Slot349ProgressionColor color)
        {
            Slot349ScatsUpdateData currentScats = _responseProvider.Current.Progressions.Update;
            return color == Slot349ProgressionColor.Green ? currentScats.GreenBowl : currentScats.RedBowl;
        }

        /// <summary>
        /// The float is truncated by the int cast before it indexes the colour's table, so 2.7
        /// reads entry 2.
        /// </summary>
        private float GetCheckpointMapping(Slot349ProgressionColor color, float bottleCurrent) =>
            _config.Slot349ProgressionCheckpointMapping[color][(int) bottleCurrent];
    }
}

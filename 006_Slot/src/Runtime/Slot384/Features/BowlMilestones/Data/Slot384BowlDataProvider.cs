/*
 * Tracks a milestone level for each bowl color and builds the per-color progression views that
 * bowl animations read. CreateDataFromStartGame fills _loopingData from the start-game response.
 * UpdateDataFromSpinResponse and GetBonusGameData then overwrite those levels from each spin or
 * bonus result. When a spin routes to the bonus game, the colors configured for the bonus mode are
 * forced to the win threshold. GetSpinResponseData reads those levels for the bonus colors, so it
 * relies on the map already holding every one of them.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot384.Configs;
using TelmeRia.Slot.Slot.Slot384.Model;

namespace TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data
{
    public class Slot384BowlDataProvider
    {
        private readonly TelmeRia.Core.ReelNetAPI.IResponseProvider<Slot384MaasStartGameModel> _startGameResponseProvider;
        private readonly TelmeRia.Core.ReelNetAPI.IResponseProvider<Slot384MaasSpinModel> _spinResponseProvider;
        /// <summary>
        /// Current milestone id per bowl color; the getters below return this instance itself, so
        /// callers see every later change.
        /// </summary>
        private readonly Dictionary<Slot384BowlColor,int> _loopingData;
        private readonly object _lock = new object();
        private readonly Slot384MainConfig _config;

        public Slot384BowlDataProvider(IResponseProvider<Slot384MaasStartGameModel> startGameResponseProvider, IResponseProvider<Slot384MaasSpinModel> spinResponseProvider, Slot384MainConfig config)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _spinResponseProvider = spinResponseProvider;
            _config = config;
            _loopingData = new Dictionary<Slot384BowlColor, int>();
        }

        public Slot384RestoreMilestoneModel GetRestoreData()
        {
            return _startGameResponseProvider.Current.Milestones;
        }

        public Dictionary<Slot384BowlColor, int> GetLoopAnimationData()
        {
            return _loopingData;
        }

        /// <summary>
        /// Dictionary.Add is used for each entry, so a color that appears twice (in the spin
        /// milestones and again among the bonus colors) throws ArgumentException.
        /// </summary>
        public Dictionary<Slot384BowlColor, Slot384MilestoneBowlProgressionModel> GetSpinResponseData()
        {
            var result = new Dictionary<Slot384BowlColor, Slot384MilestoneBowlProgressionModel>();
            if (_spinResponseProvider.Current.Milestones != null)
            {
                UpdateData(_spinResponseProvider.Current.Milestones.BlueBowlProgression, result);
                UpdateData(_spinResponseProvider.Current.Milestones.GreenBowlProgression, result);
                UpdateData(_spinResponseProvider.Current.Milestones.RedBowlProgression, result);
            }

            // Each bonus color becomes a synthetic "reached and awarded" model whose milestone id
            // is read from _loopingData. A color missing from the map throws KeyNotFoundException.
            // If UpdateDataFromSpinResponse already ran for this spin, the id is
            // BowlWinStateThreshold.
            if (BonusTriggered())
            {
                foreach (var progressionColor in _config.ProgressionDataModeId[_spinResponseProvider.Current.PickBonusData.ModeId])
                {
                    var model = new Slot384MilestoneBowlProgressionModel()
                    {
                        Color = progressionColor,
                        NewMilestoneReached = true,
                        CurrentMilestoneId = _loopingData[progressionColor],
                        LastMilestoneReached = true,
                        Awarded = true
                    };
                    UpdateData(model, result);
                }
            }
            
            return result;
        }

        /// <summary>
        /// The refresh and the threshold overwrite run together under _lock. Forced bonus values
        /// are written after the progressions, so they take priority over the server's milestone id
        /// for those colors.
        /// </summary>
        public void UpdateDataFromSpinResponse()
        {
            lock (_lock)
            {
                RefreshLoopData(_spinResponseProvider.Current.Milestones?.GreenBowlProgression);
                RefreshLoopData(_spinResponseProvider.Current.Milestones?.BlueBowlProgression);
                RefreshLoopData(_spinResponseProvider.Current.Milestones?.RedBowlProgression);

                if (BonusTriggered())
                {
                    foreach (var progressionColor in _config.ProgressionDataModeId[_spinResponseProvider.Current.PickBonusData.ModeId])
                    {
                        _loopingData[progressionColor] = _config.ProgressionGameConstants.BowlWinStateThreshold;
                    }
                }
            }
        }

        /// <summary>
        /// Entries are only added when missing, so a second call never replaces levels that spins
        /// have since updated.
        /// </summary>
        public void CreateDataFromStartGame()
        {
            AddData(_startGameResponseProvider.Current.Milestones?.GreenBowlProgression);
            AddData(_startGameResponseProvider.Current.Milestones?.BlueBowlProgression);
            AddData(_startGameResponseProvider.Current.Milestones?.RedBowlProgression);
        }

        /// <summary>
        /// Null progressions are skipped, so a color absent from this response keeps its previous
        /// level.
        /// </summary>
        private void RefreshLoopData(Slot384MilestoneBowlProgressionModel model)
        {
            if (model != null)
            {
                _loopingData[model.Color] = model.CurrentMilestoneId;
            }
        }

        private void AddData(Slot384RestoreMilestoneBowlProgressionModel model)
        {
            if (model == null)
            {
                return;
            }
            
            if (!_loopingData.ContainsKey(model.Color))
            {
                _loopingData.Add(model.Color, model.CurrentMilestoneId);
            }
        }

        /// <summary>
        /// Null models are skipped; a non-null model is keyed by its own Color.
        /// </summary>
        private void UpdateData(Slot384MilestoneBowlProgressionModel model, IDictionary<Slot384BowlColor, Slot384MilestoneBowlProgressionModel> result)
        {
            if (model != null)
            {
                result.Add(model.Color, model);
            }
        }

        /// <summary>
        /// Both conditions must hold: the route string alone, without PickBonusData, does not count
        /// as a bonus trigger.
        /// </summary>
        private bool BonusTriggered()
        {
            return _spinResponseProvider.Current.NextRoute == "playBonusGame"
                   && _spinResponseProvider.Current.PickBonusData != null;
        }

        /// <summary>
        /// Builds the result and also updates the stored levels from the same bonus model. A null
        /// model returns an empty dictionary and changes nothing.
        /// </summary>
        public Dictionary<Slot384BowlColor, Slot384MilestoneBowlProgressionModel> GetBonusGameData(
            Slot384MilestoneModel milestoneModel)
        {
            var result = new Dictionary<Slot384BowlColor, Slot384MilestoneBowlProgressionModel>();
            if (milestoneModel != null)
            {
                UpdateData(milestoneModel.BlueBowlProgression, result);
                UpdateData(milestoneModel.GreenBowlProgression, result);
                UpdateData(milestoneModel.RedBowlProgression, result);

                RefreshLoopData(milestoneModel.GreenBowlProgression);
                RefreshLoopData(milestoneModel.BlueBowlProgression);
                RefreshLoopData(milestoneModel.RedBowlProgression);
            }

            return result;
        }

        /// <summary>
        /// True when there is no current spin response, i.e. the bonus is being entered from
        /// restored start-game state.
        /// </summary>
        public bool IsRestoreBonus()
        {
            return _spinResponseProvider.Current == null;
        }

        public Dictionary<Slot384BowlColor, int> GetBonusMilestoneData()
        {
            return _loopingData;
        }

        public void ResetLoopingData(Slot384BowlColor color)
        {
            _loopingData[color] = 0;
        }

        public bool ColorAwarded(Slot384BowlColor color)
        {
            // The indexer throws KeyNotFoundException for a color that was never stored.
            return _loopingData[color] == 5;
        }
    }
}

/*
 * Tracks the player's current bet for one slot game as an index into a sorted list of bet options
 * plus a line count, both limited by the player's level. PostConstruction builds the bet and line
 * tables from the start-game response, restores the bet from the machine bet cache or from the
 * server's last bet, and clamps it to the level cap. Outside free spins and re-spins it then
 * lowers the bet until the balance covers a spin. Each change through the base LinesCount and
 * FeatureIndex setters may save a "previous" bet, writes the cache and publishes BetInfoChanged.
 * Subclasses decide through AddGameFeatures which features become bets, and Dispose drops the
 * level-change subscription made in PostConstruction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers.BetsData;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Factory;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Machines.LastBet;
using XLog;

// ReSharper disable once CheckNamespace
namespace TelmeRia.Shared.Managers
{
    public abstract class GameFeatureManager : IPostConstructionWithParameter<StartGameResponse>, IDisposable
    {
        /// <summary>
        /// Read once at construction; it is the key for every read and write of the machine bet
        /// cache.
        /// </summary>
        protected readonly int _subGameId;
        protected readonly IGameSession _gameSession;
        protected readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Line count from the start response; it caps MaxLinesCount and decides which LineBet
        /// entry wins per level in InitGameFeatures.
        /// </summary>
        protected int _maxLines;
        /// <summary>
        /// LineBet features, one per LevelId, sorted by LevelId; each Value is the line count
        /// unlocked at that level.
        /// </summary>
        List<GameFeatureModel> _availableLines;
        /// <summary>
        /// Sorted ascending by Value; FeatureIndex points into this list.
        /// </summary>
        protected List<GameFeatureModel> AvailableBets;
        protected BetsInfoModel BetsInfoModel;
        protected int _linesCount;
        /// <summary>
        /// Raw index that can be -1 before initialisation or past the list end; reads go through
        /// FeatureIndex, which clamps it.
        /// </summary>
        protected int _featureIndex;
        /// <summary>
        /// Line counts are rounded down to a multiple of this step.
        /// </summary>
        private readonly int _lineStep;
        /// <summary>
        /// Used instead of the selected bet's value while BaseGameSkuActive is set.
        /// </summary>
        private long _baseGameSkuFeatureBetValue;
        protected LastBetInfo LastBet;

        public long PersonalMinBet { get; private set; }

        public bool BaseGameSkuActive { get; set; }

        /// <summary>
        /// Takes the line entry of the highest level not above the current level and caps it by
        /// _maxLines. For example, entries 10, 20 and 25 at levels 1, 5 and 10 give 20 at level 7,
        /// and min(20, 25) is 20. At least one entry must be unlocked.
        /// </summary>
        public virtual int MaxLinesCount
        {
            get
            {
                int index = GetMaxLinesIndex();
                return Math.Min((int)_availableLines[index].Value, _maxLines);
            }
        }

        public virtual int MinLinesCount => _lineStep;

        public int PrevLinesCount { get; private set; }

        private readonly XLog.Logger Log = LogManager.Default.GetLogger("GameFeatureManager");

        /// <summary>
        /// Only stores dependencies; the bet and line tables exist after PostConstruction, so
        /// members that read them need it first.
        /// </summary>
        protected GameFeatureManager(
            ICurrentSlotIdStorage slotIdStorage,
            IGameSession gameSession,
            IEventAggregator eventAggregator,
            int lineStep)
        {
            _eventAggregator = eventAggregator;
            _subGameId = slotIdStorage.CurrentSlotId;
            _gameSession = gameSession;
            _lineStep = lineStep;
        }

        /// <summary>
        /// The previous-bet check runs before the field is overwritten because it compares against
        /// the old count; the cache write and event then see the new value.
        /// </summary>
        public virtual int LinesCount
        {
            get => _linesCount;
            set
            {
                TrySavePreviousLinesCount(value);
                SetLinesCountInternal(value);
                CacheBetData();
                OnBetInfoChanged();
            }
        }

        /// <summary>
        /// Clamps into the list bounds. For example, -1 reads as 0, and 9 with five bets reads as
        /// 4. The setter stores the raw value, checks the previous bet, caches it and notifies.
        /// </summary>
        protected virtual int FeatureIndex
        {
            get => AvailableBets.IsNullOrEmpty() ? Math.Max(0, _featureIndex) : Math.Min(Math.Max(0, _featureIndex), AvailableBets.Count - 1);
            set
            {
                TrySavePreviousFeatureIndex(value);
                SetFeatureIndexInternal(value);
                CacheBetData();
                OnBetInfoChanged();
            }
        }

        /// <summary>
        /// Caps, rounds down to the step, and falls back to max on zero. With step 5 and max 25, 23
        /// becomes 20, and 3 becomes 0 and then 25.
        /// </summary>
        private void SetLinesCountInternal(int linesCount)
        {
            if (linesCount > MaxLinesCount)
                linesCount = MaxLinesCount;

            int remainder = linesCount % _lineStep;
            _linesCount = linesCount - remainder;

            if(_linesCount == 0)
            {
                _linesCount = MaxLinesCount;
            }
        }

        /// <summary>
        /// Sets the field without caching or raising events.
        /// </summary>
        protected void SetFeatureIndexInternal(int featureIndex)
        {
            _featureIndex = featureIndex;
        }

        public GameFeatureModel Feature => AvailableBets[FeatureIndex];

        public virtual int BetId => AvailableBets[FeatureIndex].Id;

        public virtual long FeatureValue => BaseGameSkuActive ? _baseGameSkuFeatureBetValue : AvailableBets[FeatureIndex].Value;

        /// <summary>
        /// Per-line value times lines, e.g. 100 × 20 = 2000.
        /// </summary>
        public virtual long TotalFeatureValue => FeatureValue * LinesCount;

        public long MinFeature => AvailableBets[0].Value;

        /// <summary>
        /// Highest bet unlocked at the current level, played on the most lines allowed.
        /// </summary>
        public virtual long MaxFeatureValue => AvailableBets[GetMaxFeatureIndex()].Value * MaxLinesCount;

        /// <summary>
        /// With a dynamic max bet, this threshold comes from BetsInfoModel instead of the
        /// level-capped maximum.
        /// </summary>
        public virtual long MinMaxBet => BetsInfoModel.IsDynamicMaxBet ? BetsInfoModel.MinMaxBet * MaxLinesCount : MaxFeatureValue;

        public virtual long MinFeatureValue => MinFeature * MinLinesCount * Multiplier;

        public virtual int Multiplier => 1;

        public virtual int BetMultiplierId => 1;

        /// <summary>
        /// True only with at least two steps, e.g. 10 or more lines when the step is 5.
        /// </summary>
        public virtual bool CanDecreaseLines => LinesCount >= MinLinesCount + _lineStep;

        public void SetBaseGameSkuFeatureBetValue(long value)
        {
            _baseGameSkuFeatureBetValue = value;
        }

        protected void DispatchBetUpdatedEvent()
        {
            // Asynchronous, with source Other and isMaxBet always false.
            _eventAggregator.SendMessageAsync(new BetChanged(FeatureValue, TotalFeatureValue, BetUpdateSource.Other, false));
        }

        /// <summary>
        /// Unknown ids yield 0.
        /// </summary>
        public double GetBetValue(int betId)
        {
            return AvailableBets.FirstOrDefault(x => x.Id == betId)?.Value ?? 0;
        }

        public int GetBetId(long betValue)
        {
            // When no bet has this exact value, the current BetId is returned.
            return AvailableBets.FirstOrDefault(x => x.Value == betValue)?.Id ?? BetId;
        }

        public int GetFirstBetIndexAboveValue(double coinsAmount)
        {
            // Compares each bet at max lines with the amount; returns -1 if none reaches it.
            return AvailableBets.FindIndex(x => x.Value * MaxLinesCount >= coinsAmount);
        }

        public GameFeatureModel GetFirstBetAboveValue(double coinsAmount)
        {
            return AvailableBets.FirstOrDefault(x => x.Value * MaxLinesCount >= coinsAmount);
        }

        /// <summary>
        /// A null value makes the product null, so the comparison is false.
        /// </summary>
        private bool IsLastBetDynamicMaxBet(long? betValue) => betValue * MaxLinesCount >= MinMaxBet;

        public virtual void PostConstruction(StartGameResponse startConfig)
        {
            // Starting at -1 makes the previous-bet checks, which need a non-negative index, skip
            // until a real bet is set.
            _featureIndex = -1;
            // Must precede InitGameFeatures, which uses _maxLines to choose line entries.
            SetMaxLines(startConfig);
            var features = startConfig.GameFeatures.Where(s => s != null);
            InitGameFeatures(features, startConfig.SpinResponse.GetDynamicMaxBetInfo());
            InitPersonalMinimumBet(features);
            // The server's bet is looked up by id; an unknown id yields 0, which stops the
            // previous cache being seeded.
            TrySetPreviousBetFromStartGameResponse(AvailableBets.FirstOrDefault(x => x.Id == startConfig.SpinResponse.Bet.Id)?.Value ?? 0, Math.Min(startConfig.SpinResponse.LinesCount, MaxLinesCount));
            // Stored before the check below, which reads it.
            LastBet = _gameSession.LastBetManager.GetLastBetInfo(startConfig, AvailableBets);
            bool isFs = IsFreeSpins(startConfig.SpinResponse);
            bool isReSpins = IsReSpins(startConfig.SpinResponse);

            // Through short-circuiting, the cache restore runs only when the last bet is not a
            // dynamic max bet; it writes the cached index and lines straight into the fields.
            if (ShouldSetFeatureDataFromStartGameResponse(isFs))
            {
                // Passes the current field through the setter so it is capped, stepped and cached
                // before the response data replaces it.
                LinesCount = _linesCount;
                SetFeatureDataFromStartGameResponse(startConfig);
            }

            // A positive typed bet value moves the raw index to the last bet's id when that id is
            // in the list.
            OverrideBetForTypedBetValue(startConfig);

            // Writes the field directly, so no cache write or event happens here.
            CheckMaxFeatureIndex();

            // Balance-based lowering runs only outside free spins and re-spins.
            if (!isFs && !isReSpins)
                FixFeature();

            SendBetChangedEvent();

            // Removed again in Dispose.
            _gameSession.LevelChanged += OnLevelChanged;
        }

        protected virtual bool ShouldSetFeatureDataFromStartGameResponse(bool isFs)
        {
            return IsLastBetDynamicMaxBet(LastBet.BetValue) || !TryRestoreBetFromCache(_subGameId) || isFs;
        }

        private void OverrideBetForTypedBetValue(StartGameResponse startConfig)
        {
            if (!HasTypedBetValue(startConfig))
                return;

            if (LastBet.BetId == null)
                return;

            // An id not in the list leaves the index unchanged.
            var lastBetIndex = AvailableBets.FindIndex(item => item.Id == LastBet.BetId.Value);

            if (lastBetIndex != -1)
                _featureIndex = lastBetIndex;
        }

        private bool HasTypedBetValue(StartGameResponse startConfig)
        {
            return startConfig.TypedBetValue > 0;
        }

        protected virtual void SendBetChangedEvent()
        {
            OnBetInfoChanged();
        }

        protected void CheckMaxFeatureIndex()
        {
            _featureIndex = Math.Min(_featureIndex, GetMaxFeatureIndex());
        }

        private void InitPersonalMinimumBet(IEnumerable<GameFeatureModel> gameFeatures)
        {
            // Smallest FreeSpinBet value; First requires at least one such feature among the
            // non-null ones.
            PersonalMinBet = gameFeatures
                .Where(x => x.Type == GameFeatureType.FreeSpinBet)
                .OrderBy(x => x.Value).First().Value;
        }

        public virtual void UpdateGameFeatures(BetsInfoData betsInfoData, BetUpdateSource betUpdateSource)
        {
            // Captured before the rebuild so the selection can move to the nearest value in the
            // new list.
            long featureValue = FeatureValue;
            InitGameFeatures(betsInfoData.GameFeatures, new DynamicMaxBetInfo(betsInfoData.DynamicMaxBetData.IsDynamicMaxBets, betsInfoData.DynamicMaxBetData.OriginalMaxBetValue));
            // In this mode the tables are replaced but the selection and the BetInfoChanged event
            // are skipped.
            if (BaseGameSkuActive)
                return;
            SetClosestBet(featureValue, betUpdateSource);
            OnBetInfoChanged();
        }

        public void UpdateGameFeatures()
        {
            OnBetInfoChanged();
        }

        /// <summary>
        /// Linear scan for the smallest distance; strict &lt; keeps the earlier, lower bet on ties.
        /// For example, with 100, 200 and 300 and a target of 150, both distances are 50 and index
        /// 0 wins. An empty list leaves -1, which the getter reads as 0.
        /// </summary>
        public void SetClosestBet(double featureValue, BetUpdateSource betUpdateSource)
        {
            double minValue = double.MaxValue;
            var index = -1;

            for (int i = 0; i < AvailableBets.Count; i++)
            {
                var absDif = Math.Abs(AvailableBets[i].Value - featureValue);

                if (absDif < minValue)
                {
                    minValue = absDif;
                    index = i;
                }
            }

            FeatureIndex = index;
            bool isMaxBet = FeatureIndex == GetMaxFeatureIndex();

            _eventAggregator.SendMessageAsync(new BetChanged(FeatureValue, TotalFeatureValue, betUpdateSource, isMaxBet));
        }

        /// <summary>
        /// Rebuilds both lists from scratch. For a LevelId that already has a LineBet entry, the
        /// stored one is replaced only if it is not exactly _maxLines and the new one either equals
        /// _maxLines or is smaller. With _maxLines 25, a stored 30 yields to 20, then 20 yields to
        /// 25, and 25 then stays. Every feature, LineBet ones too, is also offered to
        /// AddGameFeatures.
        /// </summary>
        protected void InitGameFeatures(IEnumerable<GameFeatureModel> gameFeatures, DynamicMaxBetInfo dynamicMaxBetInfo)
        {
            _availableLines = new List<GameFeatureModel>();
            AvailableBets = new List<GameFeatureModel>();

            foreach (GameFeatureModel feature in gameFeatures)
            {
                if (feature.Type == GameFeatureType.LineBet)
                {
                    int indexExistFeature = _availableLines.FindIndex(item => item.LevelId == feature.LevelId);

                    if (indexExistFeature != -1)
                    {
                        var findFeature = _availableLines[indexExistFeature];
                        if ((int)findFeature.Value != _maxLines && ((int)feature.Value == _maxLines || findFeature.Value > feature.Value))
                        {
                            _availableLines.RemoveAt(indexExistFeature);
                            _availableLines.Add(feature);
                        }
                    }
                    else
                    {
                        _availableLines.Add(feature);
                    }
                }

                AddGameFeatures(feature);
            }

            AvailableBets.Sort((first, second) => Compare(first.Value, second.Value));
            // Runs after sorting; bets at level int.MaxValue are never selectable, and
            // BetsInfoModel sees only the final list.
            AvailableBets.RemoveAll(p => p.LevelId == int.MaxValue);
            BetsInfoModel = new BetsInfoModel(AvailableBets, dynamicMaxBetInfo);

            // Replaced entries were appended at the end, so this sort restores level order for the
            // index scans.
            _availableLines.Sort((first, second) => first.LevelId.CompareTo(second.LevelId));
        }

        /// <summary>
        /// Three-way comparison of two doubles.
        /// </summary>
        private int Compare(double first, double second)
        {
            if (first < second)
            {
                return -1;
            }

            return first > second ? 1 : 0;
        }

        /// <summary>
        /// The subclass decides whether and how a feature goes into AvailableBets.
        /// </summary>
        protected abstract void AddGameFeatures(GameFeatureModel gameFeatureModel);

        protected bool IsFreeSpins(SpinResponse startConfig)
        {
            // A null response counts as neither free spins nor re-spins.
            return startConfig != null && startConfig.FreeSpins.Count > 0;
        }


        protected bool IsReSpins(SpinResponse startConfig)
        {
            return startConfig != null && startConfig.ReSpinCount > 0;
        }

        protected virtual void SetMaxLines(StartGameResponse startConfig)
        {
            _maxLines = startConfig.LinesCount;
        }

        /// <summary>
        /// Prefers the last bet's id, then its value, and otherwise picks the lowest bet with max
        /// lines; the line count from the spin is capped by MaxLinesCount.
        /// </summary>
        protected virtual void SetFeatureDataFromStartGameResponse(StartGameResponse startConfig)
        {
            var spinResponse = startConfig.SpinResponse;
            // Fetches the last bet again rather than reading the LastBet field.
            var lastBet = _gameSession.LastBetManager.GetLastBetInfo(startConfig, AvailableBets);

            if (lastBet.BetId != null && spinResponse != null)
            {
                SetFeatureId(lastBet.BetId.Value);
                LinesCount = Math.Min(spinResponse.LinesCount, MaxLinesCount);
            }
            else if (lastBet.BetValue != null && spinResponse != null)
            {
                SetFeatureValue(lastBet.BetValue.Value);
                LinesCount = Math.Min(spinResponse.LinesCount, MaxLinesCount);
            }
            else
            {
                FeatureIndex = 0;
                LinesCount = MaxLinesCount;
            }
        }

        /// <summary>
        /// Exact match only; -1 when absent.
        /// </summary>
        protected virtual int GetBetIndexByValue(long betValue)
        {
            return AvailableBets.FindIndex(item => item.Value == betValue);
        }

        public void SetLinesCount(int count)
        {
            // PrevLinesCount is updated only here, before the change.
            PrevLinesCount = LinesCount;
            LinesCount = Math.Min(count, MaxLinesCount);
        }

        public virtual void SetFeatureId(int betId)
        {
            // An unknown id leaves the selection unchanged; a found index is capped at the level
            // maximum.
            var availableBetIndex = AvailableBets.FindIndex(item => item.Id == betId);

            if (availableBetIndex != -1)
            {
                FeatureIndex = Math.Min(availableBetIndex, GetMaxFeatureIndex());
            }
        }

        public void SetFeatureValue(long betValue)
        {
            var availableLineIndex = GetBetIndexByValue(betValue);

            // An unknown value falls back to the lowest bet.
            if (availableLineIndex == -1)
            {
                availableLineIndex = 0;
            }

            FeatureIndex = Math.Min(availableLineIndex, GetMaxFeatureIndex());
        }

        public void SetPreviousLinesCount()
        {
            // Restores only the line count from the previous cache entry.
            if (_gameSession.LastBetManager.MachineBetCache.TryGetPreviousCache(_subGameId, out _, out int linesCount))
            {
                SetLinesCount(linesCount);
            }
        }

        public void SetPreviousFeatureValue()
        {
            if (_gameSession.LastBetManager.MachineBetCache.TryGetPreviousCache(_subGameId, out int betIndex, out _))
            {
                // Restores the raw cached index; the getter clamps it to the list.
                FeatureIndex = betIndex;
            }
        }

        public void AddAbsoluteMinimumBet(int betId, long betValue)
        {
            // Inserts at the front only when no bet has this value, then selects that value either
            // way.
            if (GetBetIndexByValue(betValue) == -1)
            {
                var gameFeature = new GameFeatureModel { Id = betId, Type = GameFeatureType.FreeSpinBet, Value = betValue };
                AvailableBets.Insert(0, gameFeature);
            }

            SetFeatureValue(betValue);
        }

        public void RemoveAbsoluteMinimumBet(long betValue)
        {
            var gameFeatureIndex = GetBetIndexByValue(betValue);

            if (gameFeatureIndex != -1)
            {
                AvailableBets.RemoveAt(gameFeatureIndex);
            }

            // Selects whatever is lowest after the removal.
            SetFeatureValue(MinFeature);
        }

        /// <summary>
        /// Wraps around; with step 5 and max 25, 20 goes to 25 and 25 goes to 5.
        /// </summary>
        public void IncreaseLines()
        {
            if (_linesCount < MaxLinesCount && LinesCount + _lineStep <= MaxLinesCount)
            {
                LinesCount += _lineStep;
            }
            else
            {
                LinesCount = _lineStep;
            }
        }

        /// <summary>
        /// Wraps around; a count at or below one step jumps to max.
        /// </summary>
        public void DecreaseLines()
        {
            if (_linesCount > _lineStep)
            {
                LinesCount -= _lineStep;
            }
            else
            {
                LinesCount = MaxLinesCount;
            }
        }

        /// <summary>
        /// The dynamic threshold index applies when dynamic max bet is on; otherwise the level
        /// maximum.
        /// </summary>
        public virtual bool GetMaxBetState() => FeatureIndex >= GetMinMaxBetFeatureIndex();

        public bool IsDynamicMaxBetAvailable() => BetsInfoModel.IsDynamicMaxBet;

        /// <summary>
        /// Sent synchronously; any failure writes a state dump and the exception details to the
        /// log, then rethrows.
        /// </summary>
        protected void OnBetInfoChanged()
        {
            try
            {
                _eventAggregator.SendMessage(new BetInfoChanged
                {
                    IsMaxBet = GetMaxBetState(),
                    IsMaxLines = LinesCount == MaxLinesCount,
                    TotalFeatureValue = TotalFeatureValue,
                    IsDynamicMaxBetAvailable = IsDynamicMaxBetAvailable()
                });
            }
            catch (Exception e)
            {
                BetChangedLog();
                Log.Error("GameFeatureManager.OnBetInfoChanged");
                Log.Error(e.Message);
                Log.Error(e.StackTrace);
                Log.Error(e.Source);
                if (e.InnerException != null)
                {
                    Log.Error("Inner exception");
                    Log.Error(e.InnerException.Message);
                    Log.Error(e.InnerException.StackTrace);
                    Log.Error(e.InnerException.Source);
                }
                throw;
            }
        }

        /// <summary>
        /// Dumps the fields and derived values; these reads can throw as well.
        /// </summary>
        private void BetChangedLog()
        {
            Log.Warn($"_gameSession == null is {_gameSession == null} and level is {_gameSession?.CurrentLevel}");
            Log.Warn($"_availableBets count is {AvailableBets?.Count}");
            Log.Warn($"_availableLines count is {_availableLines?.Count}");
            Log.Warn($"_linesCount is {_linesCount}");
            Log.Warn($"_maxLines is {_maxLines}");
            Log.Warn($"MaxLines is {MaxLinesCount}");
            Log.Warn($"LinesCount is {LinesCount}");
            Log.Warn($"FeatureValue is {FeatureValue}");
            Log.Warn($"FeatureIndex is {FeatureIndex}");
            Log.Warn($"TotalFeatureValue is {TotalFeatureValue}");
            Log.Warn($"BetsInfoModel == null is {BetsInfoModel == null}");
            Log.Warn($"BetsInfoModel.DynamicMaxBetInfo == null is {BetsInfoModel?.DynamicMaxBetInfo == null}");
            Log.Warn($"BetsInfoModel.AvailableBets count is {BetsInfoModel?.AvailableBets?.Count()}");
        }

        public virtual void SetMaxLines()
        {
            LinesCount = MaxLinesCount;
        }

        public void IncreaseFeature()
        {
            // Moves past the level maximum by wrapping back to 0.
            FeatureIndex = FeatureIndex < GetMaxFeatureIndex() ? FeatureIndex + 1 : 0;
        }

        public void DecreaseFeature()
        {
            // Moves below 0 by wrapping to the level maximum.
            if (FeatureIndex > 0)
            {
                FeatureIndex--;
            }
            else
            {
                SetMaxFeature();
            }
        }

        public void SetMaxFeature()
        {
            FeatureIndex = GetMaxFeatureIndex();
        }

        public void CachePreviousFeatureValueLinesCount(long featureValue, int linesCount)
        {
            // Stores the index of the value, which is -1 if the value is not in the list.
            _gameSession.LastBetManager.MachineBetCache.SetPreviousCache(_subGameId, GetBetIndexByValue(featureValue), linesCount);
        }

        protected void TrySavePreviousFeatureIndex(int featureIndex)
        {
            if (_linesCount == MaxLinesCount && featureIndex == GetMaxFeatureIndex() && featureIndex != _featureIndex && _featureIndex >= 0 )
            {
                _gameSession.LastBetManager.MachineBetCache.SetPreviousCache(_subGameId, _featureIndex, _linesCount);
            }
        }

        /// <summary>
        /// Mirror of the check above: the save happens when lines move to max while the index is
        /// already at the level maximum.
        /// </summary>
        private void TrySavePreviousLinesCount(int linesCount)
        {
            if (linesCount == MaxLinesCount && _featureIndex == GetMaxFeatureIndex() && linesCount != _linesCount && _linesCount > 0)
            {
                _gameSession.LastBetManager.MachineBetCache.SetPreviousCache(_subGameId, _featureIndex, _linesCount);
            }
        }

        /// <summary>
        /// Same save for the case where both values move to the max pair together; an unchanged
        /// pair is not excluded here.
        /// </summary>
        private void TrySavePreviousFeatureIndexLinesCount(int featureIndex, int linesCount)
        {
            if (linesCount == MaxLinesCount && featureIndex == GetMaxFeatureIndex() && _linesCount > 0 && _featureIndex >= 0)
            {
                _gameSession.LastBetManager.MachineBetCache.SetPreviousCache(_subGameId, _featureIndex, _linesCount);
            }
        }

        /// <summary>
        /// Returns the level of the first entry, in level order, that reaches the requested lines.
        /// For example, requesting 15 from 10 at level 1 and 20 at level 5 gives 5. Returns -1 if
        /// none does.
        /// </summary>
        public int GetLevelNeededToUnlock(int preferableLinesCount)
        {
            foreach (var availableLine in _availableLines)
            {
                if (availableLine.Value >= preferableLinesCount)
                {
                    return availableLine.LevelId;
                }
            }

            return -1;
        }

        public bool IsBalanceEnoughForSpin()
        {
            return _gameSession.CurrentCoins >= TotalFeatureValue;
        }

        public virtual void FixFeature()
        {
            // The bet index is lowered first at the current lines, then the lines are cut.
            DecreaseFeatureIndex();
            DecreaseLinesCount();
        }

        private void DecreaseLinesCount()
        {
            if (!IsBalanceEnoughForSpin())
            {
                // For example, 1500 coins at 100 per line with max 25 gives 15 lines, which the
                // setter steps down and which is never below MinLinesCount.
                LinesCount = Math.Max(MinLinesCount, Math.Min((int)(_gameSession.CurrentCoins / FeatureValue), MaxLinesCount));
            }
        }

        protected void DecreaseFeatureIndex()
        {
            // Stops at index 0 even if the balance is still short; each step writes the cache and
            // sends an event.
            while (FeatureIndex > 0)
            {
                if(IsBalanceEnoughForSpin())
                    break;

                FeatureIndex--;
            }
        }

        /// <summary>
        /// Counts leading bets whose LevelId is not above the current level, so it assumes levels
        /// do not drop along the sorted list. With LevelIds 1, 1, 3 and 6 at level 4, the scan
        /// stops at 3 and returns 2. If the first bet is locked, it returns -1.
        /// </summary>
        protected virtual int GetMaxFeatureIndex()
        {
            int level = _gameSession.CurrentLevel;
            int index = 0;
            for (; index < AvailableBets.Count; index++)
            {
                if (AvailableBets[index].LevelId > level)
                {
                    break;
                }
            }

            return index - 1;
        }

        protected virtual int GetMinMaxBetFeatureIndex()
        {
            return BetsInfoModel.IsDynamicMaxBet ? BetsInfoModel.MinMaxBetFeatureIndex : GetMaxFeatureIndex();
        }


        /// <summary>
        /// Same scan over the line entries, which are sorted by level.
        /// </summary>
        private int GetMaxLinesIndex()
        {
            int level = _gameSession.CurrentLevel;
            int index = 0;
            for (; index < _availableLines.Count; index++)
            {
                if (_availableLines[index].LevelId > level)
                {
                    break;
                }
            }

            return index - 1;
        }

        public bool TryGetPreviousBet(out int featureIndex, out int linesCount)
        {
            return _gameSession.LastBetManager.MachineBetCache.TryGetPreviousCache(_subGameId, out featureIndex, out linesCount);
        }

        protected bool TryRestoreBetFromCache(int subGameId)
        {
            // Writes straight into the fields through out, with no clamping, caching or event.
            return _gameSession.LastBetManager.MachineBetCache.TryGetCache(subGameId, out _featureIndex, out _linesCount);
        }

        protected void CacheBetData()
        {
            // Stores the raw field values, not the clamped getter values.
            _gameSession.LastBetManager.MachineBetCache.SetCache(_subGameId, _featureIndex, _linesCount);
        }

        private void TrySetPreviousBetFromStartGameResponse(long defaultBet, int linesCount)
        {
            // Seeds the previous entry only when none exists yet, from the server's last bet.
            if (defaultBet > 0 && linesCount > 0 && !_gameSession.LastBetManager.MachineBetCache.ContainsPrevious(_subGameId))
            {
                _gameSession.LastBetManager.MachineBetCache.SetPreviousCache(_subGameId, GetBetIndexByValue(defaultBet), linesCount);
            }
        }

        private void OnLevelChanged(int level)
        {
            UpdateGameFeatures();
        }

        public void Dispose()
        {
            _gameSession.LevelChanged -= OnLevelChanged;
        }
    }
}

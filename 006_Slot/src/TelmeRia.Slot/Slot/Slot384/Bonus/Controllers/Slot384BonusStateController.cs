/*
 * Holds the client-side state of the Slot384 pick bonus: the game data from
 * Slot384BonusGameDataProvider, a board of rewards keyed by int position, the running win amount,
 * the pick history, light-show grid updates and a game-over flag. NewBonusGameData or RestoreData
 * must run first, because both load the bonus model and build the board that the other members
 * read and write. Calls such as UpdatePickHistory, UpdateLightShowPositions, UpdateData and
 * UpdateWinAmount then change that state in place as picks resolve.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Bonus.DataProviders;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;
using Slots.Common.Controllers;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.Controllers
{
    public class Slot384BonusStateController : ControllerBase
    {
        private readonly Slot384BonusGameDataProvider _dataProvider;

        private bool _gameOver;
        public bool HasMultiplierActive { get; set; }
        
        /// <summary>
        /// Null until NewBonusGameData or RestoreData runs; before then PickHistory,
        /// HamsterPosition and UpdateCharacterPosition throw a NullReferenceException.
        /// </summary>
        private Slot384PickBonusData _bonusModel;
        

        private Dictionary<int, Slot384GridPositionRewardDto> _boardItems;
        public Dictionary<int, Slot384GridPositionRewardDto> BoardItems => _boardItems;

        public List<Slot384PickItem> PickHistory => _bonusModel.PickHistory;
        
        
        private long _totalWinAmount;
        public long WinAmount => _totalWinAmount;
        public long AccumulatedWinAmount => _dataProvider.GetAccumulateWinAmount();

        public bool IsGameOver => _gameOver;
        /// <summary>
        /// Fetched from the provider on every read, not cached.
        /// </summary>
        public List<Slot384BowlColor> GameMechanics => _dataProvider.GetGameMechanics();

        private Slot384PickBonusGridUpdateDto _lightShowGridUpdates;
        public Slot384PickBonusGridUpdateDto GridUpdateData => _lightShowGridUpdates;
        public Dictionary<int, long> JackpotValues => _dataProvider.GetJackpotValues();
        
        /// <summary>
        /// Converts the model's string position to a board index through the provider.
        /// </summary>
        public int HamsterPosition => _dataProvider.GetPosition(_bonusModel.CurrentPosition);
        
        public Slot384BonusStateController(Slot384BonusGameDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
        }

        protected override System.Threading.Tasks.Task OnInitializeAsync()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            
        }

        public void UpdateCharacterPosition(string position)
        {
            _bonusModel.CurrentPosition = position;
        }

        public void NewBonusGameData(bool skipAnimations)
        {
            InitBonusModel();
            // The board is filtered only when animations are not skipped.
            InitBoardItems(!skipAnimations);
            // The board must contain key 12 here, otherwise the dictionary indexer throws
            // KeyNotFoundException. The starting win is the provider's reward value for that
            // entry.
            _totalWinAmount = _dataProvider.GetRewardValue(_boardItems[12].Value);

            // Light-show grid data is loaded only when the Blue mechanic is active; otherwise
            // _lightShowGridUpdates keeps whatever it held before.
            if (GameMechanics.Contains(Slot384BowlColor.Blue))
            {
                InitLightShowData();
            }
        }

        private void InitLightShowData()
        {
            _lightShowGridUpdates = _dataProvider.GetPickBonusGridUpdates();
        }

        public void RestoreData(bool filter)
        {
            InitBonusModel();
            // The board is filtered only for a restore with filter false and an empty pick
            // history. For example, filter false with two recorded picks gives false, and so does
            // filter true with none.
            InitBoardItems(!filter && !_bonusModel.PickHistory.Any());
            // Unlike NewBonusGameData, this takes the win amount from the provider's initial
            // amount rather than from the board.
            InitWinAmount();
            InitPickHistory();

            if (GameMechanics.Contains(Slot384BowlColor.Blue))
            {
                InitLightShowData();
            }
        }

        private void InitPickHistory()
        {
            
        }

        public void InitWinAmount()
        {
            _totalWinAmount = _dataProvider.GetInitialWinAmount();
        }

        public void GameOver()
        {
            _gameOver = true;
        }

        public void UpdateWinAmount(long amount)
        {
            _totalWinAmount = amount;
        }

        public void UpdateData(Dictionary<int, Slot384GridPositionRewardDto> data)
        {
            // Adds new keys and overwrites existing ones; board entries that are not in data are
            // left unchanged.
            foreach (var item in data)
            {
                _boardItems[item.Key] = item.Value;
            }
        }

        private void InitBoardItems(bool filter)
        {
            _boardItems = _dataProvider.CreateBoardData(
                _bonusModel.GridPositionRewards, GameMechanics, filter);
        }

        private void InitBonusModel()
        {
            _bonusModel = _dataProvider.GetGameData();
        }

        public void UpdatePickHistory(int pickId, Slot384PickBonusResponse response)
        {
            // Writes the pick id into the response's PickItem before adding that item to the
            // history.
            response.PickBonusSelection.PickItem.PickIndex = pickId;
            _bonusModel.PickHistory.Add(response.PickBonusSelection.PickItem);
        }

        public void UpdateLightShowPositions(Slot384PickBonusResponse response)
        {
            // Stored even when null, which clears earlier light-show data when a response has no
            // grid update.
            _lightShowGridUpdates = response.PickBonusGridUpdate;

            if (response.PickBonusGridUpdate != null)
            {
                foreach (var gridItem in response.PickBonusGridUpdate.UpdatedGridRewards)
                {
                    // Each update key is converted to the int board key it overwrites by
                    // GetPosition, the same mapping HamsterPosition uses.
                    var position = _dataProvider.GetPosition(gridItem.Key);
                    _boardItems[position] = gridItem.Value;
                }
            }
        }
    }
}

using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic
{
    /// <summary>
    /// Respins end: the prize grid's snow houses are collected into the footer one by one (the win counted up to the
    /// respins' win), then the panel, the grid and the respins reels go (slot 278's mode switcher switches back).
    /// </summary>
    public class Slot278ReSpinsEndWorker : IWorker
    {
        private readonly Slot278PrizeGridController _grid;
        private readonly Slot278RespinPanelController _panel;
        private readonly Slot278RespinReelsController _reels;
        private readonly Slot278PrizeGridDataProvider _dataProvider;
        private readonly IResponseProvider<SpinResponse> _response;

        public Slot278ReSpinsEndWorker(Slot278PrizeGridController grid, Slot278RespinPanelController panel,
            Slot278RespinReelsController reels, Slot278PrizeGridDataProvider dataProvider, IResponseProvider<SpinResponse> response)
        {
            _grid = grid;
            _panel = panel;
            _reels = reels;
            _dataProvider = dataProvider;
            _response = response;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            await _grid.CollectGridValuesAsync(_dataProvider.GetUpdatedValues(false), _dataProvider.GetIcons(false),
                0, _response.Current.CollapsingWinAmount, token);
            _panel.Hide();
            _grid.RemoveGrid();
            _reels.Hide();
        }
    }
}

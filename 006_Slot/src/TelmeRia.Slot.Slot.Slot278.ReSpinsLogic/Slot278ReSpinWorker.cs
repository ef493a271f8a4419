/*
 * After a respin, shows only the respin icons absent from the previous response. It animates their
 * prizes and sets the panel counter from the current response, all synchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic
{
    /// <summary>After a respin: the snow houses new on the field appear on the prize grid and animate; the counter updates.</summary>
    public class Slot278ReSpinWorker : IWorker
    {
        private readonly IRespinPanelController _panel;
        private readonly Slot278PrizeGridController _grid;
        private readonly Slot278RespinIconController _icons;
        private readonly Slot278PrizeGridDataProvider _dataProvider;
        private readonly IResponseProvider<SpinResponse> _response;

        public Slot278ReSpinWorker(IRespinPanelController panel, Slot278PrizeGridController grid, Slot278RespinIconController icons,
            Slot278PrizeGridDataProvider dataProvider, IResponseProvider<SpinResponse> response)
        {
            _panel = panel;
            _grid = grid;
            _icons = icons;
            _dataProvider = dataProvider;
            _response = response;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // With onlyNew set, positions found in the previous response are dropped: if the
            // previous response had icons at 3 and 7 and the current one at 3, 7 and 12, only 12
            // is passed on.
            var newIcons = _dataProvider.GetIcons(true);
            _grid.ShowAppear(newIcons);
            _icons.AnimatePrizes(newIcons);
            // ReSpinCount comes from Current, so a current response must exist here.
            _panel.UpdateCounter(_response.Current.ReSpinCount);
            return Task.CompletedTask;
        }
    }
}

/*
 * Plays the free-spin wild meter win sequences chosen by a free-spins mode id. The constructor
 * indexes the given meter controllers by Tag and builds a table that maps each mode id to an async
 * sequence; the public WinAsync looks up that sequence and runs it. Single-colour modes play one
 * meter's win, set its counter to the spin model's TotalWildCount and hide the other meters.
 * Two-colour modes play both wins, hide the remaining meter, fly one meter into the other and set
 * the target's counter. The three-colour mode chains two flights into gold, and the show, reset
 * and hide methods act on every meter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot332.Model;
using TelmeRia.Slot.Slot.Slot332.Wild;
using TelmeRia.Slot.Slot.Slot332.Wild.View;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot332.FreeSpins
{
    public class Slot332FreeSpinsWildMeterController
    {
        private readonly IList<Slot332WildMeterController> _wildMeterControllers;
        /// <summary>
        /// Filled in the constructor; Dictionary.Add throws on a duplicate Tag, so each controller
        /// needs a distinct Tag. The sequences look up "red", "purple" and "gold", and a missing
        /// tag throws KeyNotFoundException only when that sequence runs.
        /// </summary>
        private readonly IDictionary<string, Slot332WildMeterController> _wildMeterControllersByTag =
            new Dictionary<string, Slot332WildMeterController>();

        private readonly Slot332WildDataProvider _dataProvider;
        private readonly IResponseProvider<Slot332MaasSpinModel> _spinModelProvider;

        /// <summary>
        /// Mode id to sequence: 0 to 2 are single colours, 3 is red and purple, 4 is red and gold,
        /// 5 is purple and gold, 6 is all three, and -1 does nothing. Any other id throws
        /// KeyNotFoundException in WinAsync.
        /// </summary>
        private readonly Dictionary<int, System.Func<CancellationToken, Task>> _actions;

        public Slot332FreeSpinsWildMeterController(
            IList<Slot332WildMeterController> wildMeterControllers,
            Slot332WildDataProvider dataProvider,
            IResponseProvider<Slot332MaasSpinModel> spinModelProvider
        )
        {
            wildMeterControllers.ForEach(c => _wildMeterControllersByTag.Add(c.Tag, c));
            _wildMeterControllers = wildMeterControllers;
            _dataProvider = dataProvider;
            _spinModelProvider = spinModelProvider;


            _actions = new Dictionary<int, System.Func<CancellationToken, Task>>
            {
                {0, token => WinAsync("red", token)},
                {1, token => WinAsync("purple", token)},
                {2, token => WinAsync("gold", token)},
                {5, WinPurpleGoldAsync},
                {3, WinRedPurpleAsync},
                {4, WinRedGoldAsync},
                {6, WinRedPurpleGoldAsync},
                {-1, c => Task.CompletedTask}
            };
        }

        /// <summary>
        /// For example, fsModeId 4 runs WinRedGoldAsync and fsModeId -1 returns an already
        /// completed task.
        /// </summary>
        public Task WinAsync(int fsModeId, CancellationToken token)
        {
            return _actions[fsModeId](token);
        }

        public void ShowWildMeters()
        {
            _wildMeterControllers.ForEach(c => c.Show());
        }

        public void SetDefaultValues()
        {
            // Each meter's counter is reset to the data provider's default for that meter's tag.
            _wildMeterControllers.ForEach(c => c.SetWildCounter(_dataProvider.GetDefaultProgressValue(c.Tag)));
        }

        /// <summary>
        /// The counter is set only after the win animation completes, and the other meters are
        /// hidden after that.
        /// </summary>
        private async Task WinAsync(string wildName, CancellationToken token)
        {
            var controller = _wildMeterControllersByTag[wildName];
            await controller.WinAsync(token);

            controller.SetWildCounter(_spinModelProvider.Current.TotalWildCount);
            _wildMeterControllers.Where(c => c.Tag != wildName).ForEach(c => c.Hide());
        }

        /// <summary>
        /// Purple's win is played and then gold's. Purple then flies into gold with "purple_gold",
        /// and gold ends up showing the total wild count.
        /// </summary>
        private async Task WinPurpleGoldAsync(CancellationToken token)
        {
            var purpleController = _wildMeterControllersByTag["purple"];
            var goldController = _wildMeterControllersByTag["gold"];

            await purpleController.WinAsync(token);
            await goldController.WinAsync(token);

            _wildMeterControllers.Where(c => c.Tag != "gold" && c.Tag != "purple").ForEach(c => c.Hide());


            await purpleController.FlyAsync("purple_gold", token);
            goldController.SetWildCounter(_spinModelProvider.Current.TotalWildCount);
        }

        /// <summary>
        /// Same pattern as WinPurpleGoldAsync: red flies into purple, so purple is the meter that
        /// shows the total.
        /// </summary>
        private async Task WinRedPurpleAsync(CancellationToken token)
        {
            var redController = _wildMeterControllersByTag["red"];
            var purpleController = _wildMeterControllersByTag["purple"];

            await redController.WinAsync(token);
            await purpleController.WinAsync(token);

            _wildMeterControllers.Where(c => c.Tag != "red" && c.Tag != "purple").ForEach(c => c.Hide());

            await redController.FlyAsync("red_purple", token);
            purpleController.SetWildCounter(_spinModelProvider.Current.TotalWildCount);
        }

        /// <summary>
        /// Red flies into gold, so gold shows the total and red and gold stay visible.
        /// </summary>
        private async Task WinRedGoldAsync(CancellationToken token)
        {
            var redController = _wildMeterControllersByTag["red"];
            var goldController = _wildMeterControllersByTag["gold"];

            await redController.WinAsync(token);
            await goldController.WinAsync(token);

            _wildMeterControllers.Where(c => c.Tag != "red" && c.Tag != "gold").ForEach(c => c.Hide());

            await redController.FlyAsync("red_gold", token);
            goldController.SetWildCounter(_spinModelProvider.Current.TotalWildCount);
        }

        /// <summary>
        /// Unlike the two-colour sequences, this one hides no meter. After red flies into gold,
        /// gold shows an intermediate sum of the current red and gold progress totals, for example
        /// 3 + 5 = 8. Purple then flies in and gold is set to the spin model's TotalWildCount.
        /// </summary>
        private async Task WinRedPurpleGoldAsync(CancellationToken token)
        {
            var redController = _wildMeterControllersByTag["red"];
            var purpleController = _wildMeterControllersByTag["purple"];
            var goldController = _wildMeterControllersByTag["gold"];

            await redController.WinAsync(token);
            await purpleController.WinAsync(token);
            await goldController.WinAsync(token);

            await redController.FlyAsync("red_gold", token);
            goldController.SetWildCounter(
                (int) _dataProvider.GetCurrentProgress("red").Total
                + (int) _dataProvider.GetCurrentProgress("gold").Total
            );

            await purpleController.FlyAsync("purple_gold", token);
            goldController.SetWildCounter(_spinModelProvider.Current.TotalWildCount);
        }

        /// <summary>
        /// Hide calls Default on every meter rather than Hide; Show does the same work as
        /// ShowWildMeters.
        /// </summary>
        public void Hide() => _wildMeterControllers.ForEach(c => c.Default());
        public void Show() => _wildMeterControllers.ForEach(c => c.Show());
    }
}

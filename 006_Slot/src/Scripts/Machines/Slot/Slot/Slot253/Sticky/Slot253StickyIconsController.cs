/*
 * Decides which sticky coin icons to show and how their winnings are collected, and leaves all
 * drawing and sound to the sticky UI control. Coin values come from the values provider, keyed by
 * drawable icon id. Positions come from the current and previous responses. Show places only newly
 * stuck coins, with animation, while Restore redraws every stuck coin without it. GetWinAction
 * builds the collection sequence that flies each coin to the footer and raises the total win along
 * the way.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot253.Respin;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot253.Sticky
{
    internal class Slot253StickyIconsController : IStickyIconsController
    {
        private readonly Slot253Config _config;
        private readonly ITotalWinController _footer;
        private readonly IStickyUiControl _stickyControl;
        private readonly ICoinsValuesProvider _valuesProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot253StickyIconsController(IStickyUiControl stickyControl, IResponseProvider<SpinResponse> responseProvider,
                                            ICoinsValuesProvider valuesProvider, ITotalWinController footer, Slot253Config config)
        {
            _config = config;
            _footer = footer;
            _stickyControl = stickyControl;
            _valuesProvider = valuesProvider;
            _responseProvider = responseProvider;
        }

        public void Initialize()
        {
            _stickyControl.Initialize();
        }

        /// <summary>
        /// Asks the UI to create coin controls for every position listed in the config's
        /// CoinsPositions.
        /// </summary>
        public void PrepareFlyIcons()
        {
            _stickyControl.PrepareStickyIcons(_config.CoinsPositions);
        }

        public void ShowStickyIcons()
        {
            SetStickyIconsAnimated(_responseProvider.Current, _responseProvider.Previous);
        }

        public void RestoreStickyIcons()
        {
            SetStickyIcons(_responseProvider.Current);
        }

        public void UnstickIcons()
        {
            _stickyControl.ResetAll();
        }

        /// <summary>
        /// Full redraw: positions holding a dynamic prize icon are skipped. Each remaining coin is
        /// shown without animation and is marked doubled when its icon id is in DoubleIconIds.
        /// </summary>
        private void SetStickyIcons(SpinResponse response)
        {
            IList<DynamicIcon> prizeIcons = response.GetDynamicIcons();
            foreach (int position in response.StickyIndexes)
            {
                if (prizeIcons.Any(x => x.position == position))
                {
                    continue;
                }

                int id = response.GetIconIndex(position).DrawableIndex;

                double value = _valuesProvider.GetValue(id);
                bool doubled = _config.DoubleIconIds.Contains(id);

                _stickyControl.SetStickyIcon(position, value, false, doubled);
            }
        }

        /// <summary>
        /// Example: previous sticky {1, 4}, current sticky {1, 4, 7, 9} and a prize icon at 9 leave
        /// only {7}. Position 7 is shown animated and never doubled, and the landing sound plays
        /// once because the list is not empty.
        /// </summary>
        private void SetStickyIconsAnimated(SpinResponse current, SpinResponse previous)
        {
            IEnumerable<int> prizePositions = current.GetDynamicIcons().Select(x => x.position);
            List<int> stickyIndexes = ((IEnumerable<int>) current.StickyIndexes).Except(previous.StickyIndexes)
                                                                                .Except(prizePositions).ToList();

            foreach (int position in stickyIndexes)
            {
                int iconId = current.GetIconIndex(position).DrawableIndex;
                double value = _valuesProvider.GetValue(iconId);
                _stickyControl.SetStickyIcon(position, value, true, false);
            }

            if (stickyIndexes.Count > 0)
            {
                _stickyControl.PlayLandingSound();
            }
        }

        /// <summary>
        /// Returns a zero-length action when no positions are stuck, whether the list is null or
        /// empty.
        /// </summary>
        public AbstractIntervalAction GetWinAction()
        {
            if (_responseProvider.Current.StickyIndexes.IsNullOrEmpty())
            {
                return new EmptyIntervalAction(0);
            }

            // The running total starts from the previous response's FreeSpinsAmount and adds each
            // coin value in position order.
            double totalWin = _responseProvider.Previous.FreeSpinsAmount;
            var flyActions = new List<AbstractIntervalAction>();
            var soundActions = new List<AbstractIntervalAction>();

            // Sorts the response's own list in place, so the footer updates follow ascending
            // position order.
            _responseProvider.Current.StickyIndexes.Sort();

            foreach (int position in _responseProvider.Current.StickyIndexes)
            {
                int iconId = _responseProvider.Current.GetIconByPosition(position);

                double value = _valuesProvider.GetValue(iconId);
                totalWin += value;

                // Each step captures its own truncated total, so the footer shows the sum reached
                // at that coin when its flight ends. Example: a start of 100 with coins worth 20.5
                // and 30 gives footer values 120, then 150.
                long currentTotalWin = (long) totalWin;
                var update = new FuncIntervalAction(() => _footer.SetTotalWin(currentTotalWin));

                soundActions.Add(_stickyControl.GetWinAction(position));
                flyActions.Add(new SequenceInterval(_stickyControl.GetFlyAction(position, value), update));
            }

            soundActions.Add(_stickyControl.GetWinSound());
            // All coin win animations and the win sound start together; after they finish, the
            // fly-and-update steps run one after another.
            return new SequenceInterval(new ParallelInterval(soundActions), new SequenceInterval(flyActions));
        }
    }
}

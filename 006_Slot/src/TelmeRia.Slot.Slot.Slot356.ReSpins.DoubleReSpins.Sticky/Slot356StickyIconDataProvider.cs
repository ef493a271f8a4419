/*
 * Finds the sticky icons on the reels of the current spin response, or of the start-game
 * response's spin when there is no current one. It also separates out the sticky icons whose
 * positions the caller does not hold yet. GetNewIconIndexes builds on GetAllIconIndexes, so both
 * read the same response.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky
{
    public class Slot356StickyIconDataProvider
    {
        private readonly IList<int> _stickyIcons;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        private SpinResponse Response => _responseProvider.Current ?? _startGameResponseProvider.Response.SpinResponse;

        public Slot356StickyIconDataProvider(IList<int> stickyIcons,
                                         IResponseProvider<SpinResponse> responseProvider,
                                         IStartGameResponseProvider startGameResponseProvider)
        {
            _stickyIcons = stickyIcons;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public IList<IconIndex> GetAllIconIndexes()
        {
            return Response.ViewReels.Find(_stickyIcons);
        }

        public IList<IconIndex> GetNewIconIndexes(IList<Point> existingPositions)
        {
            IList<IconIndex> indexes = GetAllIconIndexes();
            // Gives the positions that are not in the existing list, with duplicates collapsed by
            // Except. The next step keeps every index at such a position, so two indexes on one
            // cell both stay.
            var newPositions = indexes.Select(i => i.AsPoint()).Except(existingPositions);
            var result = indexes.Where(i => newPositions.Contains(i.AsPoint())).ToList();
            return result;
        }
    }
}

using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Shared.Slot.Anticipation
{
    /// <summary>
    /// The anticipation of a slot whose anticipation has several kinds of icons, each with its own controller: on each
    /// reel the first controller that anticipates it there gives the reel's result (else the first controller's),
    /// and the joined result goes to the provider, which makes the reels' anticipators when the reels stop.
    /// </summary>
    public class CompositeAnticipationController : IAnticipationController
    {
        private readonly IList<IAnticipationController> _controllers;
        private readonly IAnticipationProvider _anticipationProvider;

        public IList<int> AnticipatedIconIds { get; }

        public CompositeAnticipationController(IList<IAnticipationController> controllers,
            IAnticipationProvider anticipationProvider)
        {
            _controllers = controllers;
            _anticipationProvider = anticipationProvider;
            AnticipatedIconIds = controllers.SelectMany(c => c.AnticipatedIconIds).Distinct().ToList();
        }

        public AnticipationResult CalculateAnticipation(List<List<int>> viewReels)
        {
            var results = _controllers.Select(c => c.CalculateAnticipation(viewReels).ReelResults).ToList();
            var reels = results.Count == 0 ? 0 : results.Max(r => r.Count);
            var joined = new List<IReelAnticipationResult>();
            for (var reel = 0; reel < reels; reel++)
            {
                var onReel = results.Where(r => reel < r.Count).Select(r => r[reel]).ToList();
                joined.Add(onReel.FirstOrDefault(r => r.IsAnticipationSuccessful) ?? onReel.First());
            }

            return new AnticipationResult(joined);
        }

        public void ProcessAnticipation(List<List<int>> viewReels)
        {
            _anticipationProvider.Update(CalculateAnticipation(viewReels));
        }
    }
}

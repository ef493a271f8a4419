/*
 * Fans anticipation out to inner anticipators, calling each in list order for both start and end.
 * An exception from one inner anticipator skips those after it.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.Anticipation
{
    public class CompositeReelAnticipator : IReelAnticipator
    {
        private readonly IList <IReelAnticipator> _innerAnticipators;

        public CompositeReelAnticipator(IList<IReelAnticipator> innerAnticipators)
        {
            _innerAnticipators = innerAnticipators;
        }

        public void StartAnticipation()
        {
            foreach (var a in _innerAnticipators)
            {
                a.StartAnticipation();
            }
        }

        public void EndAnticipation()
        {
            foreach (var a in _innerAnticipators)
            {
                a.EndAnticipation();
            }
        }
    }
}

/*
 * Shared state for every VIP center list item: identity, ordering and group fields that subclasses
 * set, plus UI flags any caller may change.
 */
using ZALVETIA.Common.Model;

namespace ZALVETIA.Common.UI.Model.VipCenter
{
    public class VipCenterItemModelBase
    {
        public int Id { get; }

        /// <summary>
        /// Subclasses without a backing in-app message set this to -1.
        /// </summary>
        public long InAppId { get; protected set; }

        public string OfferId { get; protected set; }

        public int Priority { get; protected set; }

        public string Title { get; protected set; }

        public bool IsLocked { get; protected set; }

        public bool InFocus { get; set; }

        public bool IsSelected { get; set; }

        public bool IsChecked { get; set; }

        public bool ShowAutoscrollTimer { get; set; }

        public bool WithSelectionAnim { get; set; }

        public int ViewCount { get; set; }

        /// <summary>
        /// True once the view count is above zero.
        /// </summary>
        public bool IsViewed => ViewCount > 0;

        public VipCenterGroupType GroupType { get; protected set; }

        public VipCenterItemModelBase(int id)
        {
            Id = id;
        }
    }
}

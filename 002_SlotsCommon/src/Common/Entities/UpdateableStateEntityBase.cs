/*
 * Stores an inbox item state and raises UpdateState with the new value on every assignment, even
 * when the value has not changed.
 */
using System;
using Slots.Common.Entities.Inbox;

namespace Slots.Common.Entities
{
    public class UpdateableStateEntityBase
    {
        InboxItemState _state; 

        public event Action<InboxItemState> UpdateState;

        public InboxItemState State
        {
            get => _state;
            set
            {
                _state = value;
                UpdateState?.Invoke(_state);
            }
        } 
    }
}

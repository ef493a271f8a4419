/*
 * Wraps a list of RestMessageDto items; Messages stays null if it is never set.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.MessagingRest
{
    public class RestMessagesDto
    {
        public List<RestMessageDto> Messages { get; set; }
    }
}

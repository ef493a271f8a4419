/*
 * Holds the user's offer list in a single property.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.PersonalOffer
{
    public class UserInitialData
    {
        public List<UserOffer> UserInitalData { get; set; }
    }
} 

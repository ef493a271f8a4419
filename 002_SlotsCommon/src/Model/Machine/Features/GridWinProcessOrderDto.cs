/*
 * Carries a list of integer indexes whose order the list preserves.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features
{
    public class GridWinProcessOrderDto
    {
        public IList<int> Indexes { get; set; }
    }
}

/*
 * Links an integer icon id to a list of double pay values.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features
{
    public class IconsInfoItem
    {
        public int Id { get; set; }
        public IList<double> Pays { get; set; }
    }
}

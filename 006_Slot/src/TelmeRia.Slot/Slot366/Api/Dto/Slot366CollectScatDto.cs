/*
 * Plain data holders for collected green scatter symbols, split into newly landed and earlier
 * lists, each entry giving icon, position text and value.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot366.Api.Dto
{
    public class Slot366CollectScatDto
    {
        public List<Slot366CollectScatInfoDto> NewGreenScats {get;set;}
        public List<Slot366CollectScatInfoDto> OldGreenScats {get;set;}
    }

    public class Slot366CollectScatInfoDto
    {
        public int IconId {get;set;}
        public string Position {get;set;}
        public int ScatValue {get;set;}
    }
}

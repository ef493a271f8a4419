/*
 * Data holders for blue scatter symbols in new and old lists; each entry carries icon, position
 * text, multiplier, and initial and final values.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot366.Api.Dto
{
    public class Slot366SplitScatDto
    {
        public List<Slot366SplitScatInfoDto> NewBlueScats {get;set;}
        public List<Slot366SplitScatInfoDto> OldBlueScats {get;set;}
    }

    public class Slot366SplitScatInfoDto
    {
        public int IconId {get;set;}
        public string Position {get;set;}
        public int Multiplier {get;set;}
        public int InitialValue {get;set;}
        public int FinalValue {get;set;}
    }
}

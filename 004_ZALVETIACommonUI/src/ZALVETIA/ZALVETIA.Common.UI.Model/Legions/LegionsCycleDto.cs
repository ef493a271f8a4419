/*
 * Turns API cycle and run responses into UI objects, parsing type strings into enums with Daily as
 * the fallback and millisecond timestamps into DateTimes.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model.Legions;
using Slots.Common.API.Model.Legions.Enums;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.Model.Legions
{
	public class LegionsCycleDto
	{
		public string Id { get; }
		public LegionsCycleType CycleType { get; }
		public IReadOnlyList<LegionsRunDto> Runs { get; }

		public LegionsCycleDto(LegionsCycleResponse response)
		{
			Id = response.Id;
			CycleType = response.CycleType.ParseValuedEnum(LegionsCycleType.Daily);
			// Each response run goes through ParseRunDto, in order, and the result is wrapped
			// read-only. A null Runs throws at Select.
			Runs = response.Runs.Select(LegionsRunDto.ParseRunDto).ToList().AsReadOnly();
		}
	}

	public class LegionsRunDto
	{
		public string Id { get; set; }
		public LegionsCycleType Type { get; set; }
		public System.DateTime StartTime { get; set; }
		public System.DateTime EndTime { get; set; }

		/// <summary>
		/// The start and end times come from the response's millisecond fields through the
		/// ToDateTime extension.
		/// </summary>
		public static LegionsRunDto ParseRunDto(LegionsRunResponse run)
		{
			var res = new LegionsRunDto
			{
				Id = run.Id,
				Type = run.Type.ParseValuedEnum(LegionsCycleType.Daily),
				StartTime = run.RunStartTsMillis.ToDateTime(),
				EndTime = run.RunEndTsMillis.ToDateTime()
			};
			return res;
		}
	}
}

/*
 * Wraps the list of transparent box entries.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Palace
{
	public class ScapesBoxTransparentBoxDto
	{
		public List<TransparentBoxInfoDto> TransparentBoxInfos { get; set; }
	}
}

/*
 * Shape of a spin result: multiplier segments as doubles, a multiplier id, a first-time flag and a
 * long bonus id.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Bonus {
  public interface ISuperBonusSpinResult
  {
    List<double> MultiplierSegments { get; set; }
    int MultiplierId { get; set; }
    bool FirstTimeSuperBonus { get; set; }
    long BonusId { get; set; }
  }
}

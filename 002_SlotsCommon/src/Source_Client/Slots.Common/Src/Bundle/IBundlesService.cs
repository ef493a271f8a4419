/*
 * Declares one asynchronous call that returns bundle models for a set of bundle ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.Bundle.BundleModels;

namespace Slots.Common.Bundle
{
  public interface IBundlesService
  {
    Task<IEnumerable<BundleModel>> GetBundlesAsync(IEnumerable<long> bundleIds);
  }
}

/*
 * Two SKU states, activated and queued, each tagged with an uppercase Value string.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.BaseGameSku {
  public enum BaseGameSkuStatus {
    [Value("ACTIVATED")]
    Activated,

    [Value("QUEUED")]
    Queued
  }
}

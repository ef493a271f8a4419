/*
 * Names the merge directions between Social and One, with Other as the catch-all third member.
 */
namespace Slots.Common.API
{
  public enum MergeDirection
  {
    SocialToOne,
    OneToSocial,
    Other
  }
}

/*
 * Groups the integer error codes for promocode apply failures under named constants.
 */
namespace Slots.Common.API
{
    public static class PromocodeApplyErrorCode
    {
        /// <summary>
        /// The codes run consecutively from 7001 to 7006 in declaration order.
        /// </summary>
        public const int PromocodeIsAlreadyCollected = 7001;
        public const int NoSuchPromocodeInDictionary = 7002;
        public const int IncorrectPromocodeType = 7003;
        public const int PromocodeIsUnavailable = 7004;
        public const int IncorrectFieldName = 7005;
        public const int TryToHack = 7006;
    }
}

namespace Renralio.Core.Common.Generic
{
    public static class CommonConst
    {
        /// <summary>
        /// Seven characters that no code table holds, appended by FontConvert as an end sentinel.
        /// </summary>
        public const string Flag = "\0\0\0\0\0\0\0";
    }
}

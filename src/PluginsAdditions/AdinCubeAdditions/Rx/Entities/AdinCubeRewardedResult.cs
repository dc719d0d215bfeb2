/*
 * Result of a rewarded ad: the outcome, the caller-supplied source info of type T, and the name of
 * the ad network.
 */
using System;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Entities
{
    public enum AdinCubeRewardedResultType
    {
        Completed,
        Error,
        Skipped
    }

    public struct AdinCubeRewardedResult<T>
    {
        public T SourceInfo;
        public AdinCubeRewardedResultType ResultType;
        public String AdNetwork;
    }
}

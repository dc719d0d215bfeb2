/*
 * Pairs a RewardedAdSourceType with an optional payload, so a rewarded ad request can carry data
 * or none.
 */
using Common.Optional;

namespace ElveMex.Scripts.Ad.Model
{
    public struct RewardedAdData<TData>
    {
        public readonly Optional<TData>   Data;
        public readonly RewardedAdSourceType   AdSourceType;

        /// <summary>
        /// With no payload, Data holds an empty Optional instead of a default TData.
        /// </summary>
        public RewardedAdData(RewardedAdSourceType adSourceType)
        {
            Data            = Optionals.Empty<TData>();
            AdSourceType    = adSourceType;
        }
        
        public RewardedAdData(TData data, RewardedAdSourceType adSourceType)
        {
            Data            = Optionals.Of(data);
            AdSourceType    = adSourceType;
        }
    }
}

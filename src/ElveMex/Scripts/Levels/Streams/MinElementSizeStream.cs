using Common.Component.InfiniteRxScrollList.Scripts.Streams;
using Common.Reactive;
using ElveMex.Scripts.Levels.Entities;
using UniRx;
using Zenject;

namespace ElveMex.Scripts.Levels.Streams
{
    /// <summary>
    /// We use this if the object is an accessory element within the infinite rx list - not the element itself.
    /// Example - this is used to check if the container mask needs to be adjusted.
    /// </summary>
    public class MinElementSizeStream : AbstractReplayLastStream<float>, IMinElementSizeStream
    {
        [Inject]
        private Common.Component.InfiniteRxScrollList.Scripts.Streams.IRefreshFromIndexStream<IndexGameConfigurationAndUserData> refreshFromIndexStream = default!;
        
        protected override IObservable<float> Describe()
        {
            return refreshFromIndexStream
                .Select(infos => infos.MinElementSize);
        }
    }
}

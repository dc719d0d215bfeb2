/*
 * Exposes the Adjust advertising ID as a reactive property that subscribers can observe.
 */
namespace Common.Adjust.Contracts
{
    using UniRx;
    
    public interface IAdjustAdIdController
    {
        ReactiveProperty<string> AdjustAdid { get; }
    }
}

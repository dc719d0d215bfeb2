/*
 * Gives an observable of TSourceInfo values its own interface type, adding no members.
 */
namespace ElveMex.Scripts.Ad.Contracts
{
    public interface IWantToPrepareForShowRewardedStream<TSourceInfo> : IObservable<TSourceInfo>
    {
    }
}

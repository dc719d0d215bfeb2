/*
 * Unit observable whose distinct interface type selects it for injection.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement
{
    public interface IWantToShowInterstitialStream : IObservable<Unit>
    {
    }
}

/*
 * String observable, typed separately so injection can tell it apart.
 */
namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement
{
    public interface IAdinCubeiOSKeyStream : IObservable<string>
    {
    }
}

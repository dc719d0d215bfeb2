/*
 * Observable of string values under its own injectable interface type.
 */
namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement
{
    public interface IAdinCubeAndroidKeyStream : IObservable<string>
    {
    }
}

/*
 * A further Vector3 observable under a distinct interface type, with no added members.
 */
using UnityEngine;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IContainerPositionWithInertiaStream : IObservable<Vector3>
    {
    }
}

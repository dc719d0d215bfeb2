/*
 * Gives an observable of Vector3 positions its own interface type, adding no members.
 */
using UnityEngine;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IContainerPositionStream : IObservable<Vector3>
    {
    }
}

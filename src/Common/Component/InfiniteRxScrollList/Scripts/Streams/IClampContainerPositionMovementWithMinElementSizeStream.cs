/*
 * Gives an observable of Vector3 values its own interface type, adding no members.
 */
using UnityEngine;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IClampContainerPositionMovementWithMinElementSizeStream : IObservable<Vector3>
    {
    }
}

/*
 * A separate Vector3 observable type, so it stays distinct from the other position streams.
 */
using UnityEngine;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IContainerPositionCorrectionStream : IObservable<Vector3>
    {
    }
}

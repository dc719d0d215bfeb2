/*
 * Gives another Vector3 observable its own interface type, adding no members at all.
 */
using UnityEngine;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IDoNotAllowHorizontalScrollContainerPositionStream : IObservable<Vector3>
    {
    }
}

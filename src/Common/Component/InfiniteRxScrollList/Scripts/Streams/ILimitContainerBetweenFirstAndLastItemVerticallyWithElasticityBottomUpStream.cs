/*
 * A Vector3 observable under its own interface type, with no members of its own.
 */
using UnityEngine;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface ILimitContainerBetweenFirstAndLastItemVerticallyWithElasticityBottomUpStream : IObservable<Vector3>
    {
    }
}

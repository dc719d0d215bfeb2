/*
 * A Vector3 observable that differs from the BottomUp variant only by its interface type.
 */
using UnityEngine;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface ILimitContainerBetweenFirstAndLastItemVerticallyWithElasticityTopDownStream : IObservable<Vector3>
    {
    }
}

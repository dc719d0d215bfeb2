/*
 * Lets a component push a position offset that corrects the scroll container.
 */
using UnityEngine;

namespace Common.Component.InfiniteRxScrollList.Scripts.Setters
{
    public interface IContainerPositionCorrectionSetter
    {
        void SetCorrection(Vector3 correction);
    }
}

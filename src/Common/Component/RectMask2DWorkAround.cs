/*
 * Supplies the sibling RectMask2D as the Behaviour that BasicWorkAround acts on, fetching it
 * before base.Awake runs so the base already sees it there.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Common.Component
{
    [RequireComponent(typeof(RectMask2D))]
    public class RectMask2DWorkAround : BasicWorkAround
    {
        private RectMask2D mask;

        protected override Behaviour Behaviour()
        {
            return mask;
        }

        protected override void Awake()
        {
            this.mask = GetComponent<RectMask2D>();
            base.Awake();
        }
    }
}

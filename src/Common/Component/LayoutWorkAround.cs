/*
 * Returns the LayoutGroup that RequireComponent guarantees from Behaviour(), caching it in Awake
 * before base.Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Common.Component
{
    [RequireComponent(typeof(LayoutGroup))]
    public class LayoutWorkAround : BasicWorkAround
    {
        private LayoutGroup layout;

        protected override Behaviour Behaviour()
        {
            return layout;
        }

        protected override void Awake()
        {
            layout = GetComponent<LayoutGroup>();
            base.Awake();
        }
    }
}

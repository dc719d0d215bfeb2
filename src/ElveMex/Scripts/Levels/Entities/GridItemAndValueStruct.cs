/*
 * Pairs a category grid item with a float value.
 */
using UnityEngine;

namespace ElveMex.Scripts.Levels.Entities
{
    public struct GridItemAndValueStruct
    {
        public CategoryItemExposer Item;
        public float               Val;
    }
}

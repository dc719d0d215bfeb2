/*
 * Pooled list item that wraps the injected LevelCategoryItemScript. ItemController sets the
 * IsFirst and IsLast flags on it during reinitialization.
 */
using Common.Component.InfiniteRxScrollList.Scripts.Entities;
using ElveMex.Scripts.Game.Components;
using UnityEngine;
using Zenject;

namespace ElveMex.Scripts.Levels.Entities
{
    public class CategoryItemExposer : IPopable
    {
        [Inject]
        public LevelCategoryItemScript CategoryItemScript;

        public RectTransform RectTransform => CategoryItemScript.RectTransform;
        public bool IsLast { get; set; }
        public bool IsFirst { get; set; }
        public int Index { get; set; }
    }
}

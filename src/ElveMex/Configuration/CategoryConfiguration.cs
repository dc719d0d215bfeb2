/*
 * A ScriptableObject asset, created from the Configuration menu in the editor, that holds the
 * colors and sprites for categories.
 */
using System;
using UnityEngine;

namespace ElveMex.Configuration
{
    [Serializable]
    [CreateAssetMenu(fileName = "CategoryConfiguration", menuName = "Configuration/CategoryConfiguration")]
    public class CategoryConfiguration : ScriptableObject
    {
        public Color32[]  CategoryColors;
        public Sprite[]   CategoryImages;
    }
}

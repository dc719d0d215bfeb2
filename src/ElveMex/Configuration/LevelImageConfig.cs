/*
 * A ScriptableObject asset that holds the sprites, materials and colors used to draw level entries
 * in their locked, unlocked, perfect and current states, plus one entry per level in LevelImages.
 */
using System;
using UnityEngine;

namespace ElveMex.Configuration
{
    [Serializable]
    [CreateAssetMenu(fileName = "LevelImageConfig", menuName = "Custom/LevelImageConfig")]
    public class LevelImageConfig : ScriptableObject
    {
        public Sprite LockedImage;
        public Sprite LockedBackground;
        public Sprite PerfectBackground;
        public Sprite UnlockedBackground;
        public Sprite LockedSubBackground;
        public Sprite PerfectSubBackground;
        public Sprite UnlockedSubBackground;
        public LevelImages[] LevelImages;
        public Material StandardMaterial;
        public Material CurrentLevelMaterial;
        public Color32 PerfectBackgroundColor;
        public Color32 PerfectSubBackgroundColor;
        /// <summary>
        /// Stored as a byte, so the alpha ranges from 0 (transparent) to 255 (opaque), as in
        /// Color32.
        /// </summary>
        public byte LockedAlpha;
    }
}

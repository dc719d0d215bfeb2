/*
 * Serializable set of sprites, one for each win grade: one star, two stars, three stars or
 * perfect.
 */
using UnityEngine;

namespace ElveMex.Configuration
{
    [System.Serializable]
    public struct LevelImages
    {
        public Sprite Win1StarTexture;

        public Sprite Win2StarTexture;

        public Sprite Win3StarTexture;

        public Sprite WinPerfectTexture;
    }
}

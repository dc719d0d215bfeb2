/*
 * Holds Inspector-assigned references to the visual parts of one category entry. These are the
 * star, name and subtitle texts, the banner and background images, status icons, a border, its
 * level items and its RectTransform. It has no behaviour; other code reads and changes these
 * fields.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace ElveMex.Scripts.Game.Components
{
    public class CategoryItemScript : MonoBehaviour
    {
        public TextMeshProUGUI StarCount;
        public TextMeshProUGUI Name;
        public TextMeshProUGUI SubText;
        public Image BannerImage;
        public Image Background;
        public Image PreviousBackground;
        public Image BannerLeft;
        public Image BannerRight;
        public Image BannerFront;
        public GameObject StarImage;
        public GameObject CupImage;
        public GameObject CompletedImage;
        public GameObject BorderImage;
        public List<LevelItemScript> Levels;

        public RectTransform RectTransform;
    }
}

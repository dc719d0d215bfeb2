/*
 * Holds references to a message popup's rect and its text element.
 */
using TMPro;
using UnityEngine;

namespace Popups.Contents
{
	public class MessageContentScript : MonoBehaviour
	{
		public RectTransform Transform;

		public TextMeshProUGUI Message;
	}
}

/*
 * Unity component holding the three roots of a content popup: body, buttons and footer. Callers
 * reparent a RectTransform under the body or footer root with SetContent or SetFooter, which also
 * set that root's height. The GetContentChilds and GetFooterChilds methods list what is already
 * attached, and the button row and footer can be hidden.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ElveMex.Scripts.Popup.Models
{
  public class ContentPopupScript : MonoBehaviour
  {
    [SerializeField] private RectTransform contentRootTransform;
    [SerializeField] private RectTransform buttonRootTransform;
    [SerializeField] private RectTransform footerRootTransform;

    /// <summary>
    /// Yields lazily from the last child to the first; for three children the indices are 2, 1, 0.
    /// Since nothing below the current index is visited yet, detaching each yielded child while
    /// iterating does not skip any.
    /// </summary>
    public IEnumerable<Transform> GetContentChilds()
    {
      if (contentRootTransform.childCount > 0)
        for (var i = contentRootTransform.childCount - 1; i > -1; i--)
          yield return contentRootTransform.GetChild(i);
    }

    public IEnumerable<Transform> GetFooterChilds()
    {
      if (footerRootTransform.childCount > 0)
        for (var i = footerRootTransform.childCount - 1; i > -1; i--)
          yield return footerRootTransform.GetChild(i);
    }

    /// <summary>
    /// Left and right offsets become 0 while the vertical offsets are kept. The root gets sizeDelta
    /// x 0, so its width comes from its anchors, and its height is the given value.
    /// </summary>
    public void SetContent(RectTransform content, float height)
    {
      content.SetParent(contentRootTransform);
      content.localScale = Vector3.one;
      content.offsetMin = new Vector2(0, content.offsetMin.y);
      content.offsetMax = new Vector2(0, content.offsetMax.y);
      contentRootTransform.sizeDelta = new Vector2(0, height);
      contentRootTransform.localScale = Vector3.one;
    }

    public void SetButtonRootVisible(bool isVisible)
    {
      buttonRootTransform.gameObject.SetActive(isVisible);
    }

    /// <summary>
    /// Same placement as SetContent, but the footer root is activated first, since ResetFooter may
    /// have hidden it.
    /// </summary>
    public void SetFooter(RectTransform content, float height)
    {
      footerRootTransform.gameObject.SetActive(true);
      content.SetParent(footerRootTransform);
      content.localScale = Vector3.one;
      content.offsetMin = new Vector2(0, content.offsetMin.y);
      content.offsetMax = new Vector2(0, content.offsetMax.y);
      footerRootTransform.sizeDelta = new Vector2(0, height);
      footerRootTransform.localScale = Vector3.one;
    }

    /// <summary>
    /// Only hides the root; children attached by SetFooter stay parented under it.
    /// </summary>
    public void ResetFooter()
    {
      footerRootTransform.gameObject.SetActive(false);
    }
  }
}

/*
 * Shows or hides a shared content popup for each state received for popup type T, filling it from
 * the subclass on opening. On Opening it returns any earlier content and footer children to a
 * hidden container. It then inserts the subclass's content and optional footer, sets buttons from
 * the state's flags, fills both titles and forces a layout rebuild. On a user-caused close it
 * hides the content and footer again. Subclasses must supply GetContent and GetTitle and may
 * override the footer, second title, content height and button text keys.
 */
using System;
using Common.Zenject;
using ElveMex.Scripts.Popup.Models;
using Localization.Contracts;
using Popups.Entities;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Popups.Controllers
{
	public abstract class AbstractContentPopupController<T> : AbstractController
	{
		[Inject]
		private readonly IObservable<PopupState<T>> popupStateStream;

		[Inject(Id = "Popup/Camera")]
		private readonly Camera popupCamera;

		[Inject(Id = "Popup/Canvas")]
		private readonly Canvas popupCanvas;

		[Inject(Id = "ContentPopup/Root")]
		private readonly RectTransform contentPopupRoot;

		[Inject(Id = "ContentPopup/Title")]
		private readonly TextMeshProUGUI titleText;

		[Inject(Id = "ContentPopup/Title2")]
		private readonly TextMeshProUGUI titleText2;

		[Inject(Id = "ContentPopup/Ok")]
		private readonly Button okButton;

		[Inject(Id = "ContentPopup/Cancel")]
		private readonly Button cancelButton;

		[Inject(Id = "ContentPopup/Close")]
		private readonly Button closeButton;

		[Inject(Id = "ContentPopup/Ok")]
		private readonly TextMeshProUGUI okText;

		[Inject(Id = "ContentPopup/Cancel")]
		private readonly TextMeshProUGUI cancelText;

		[Inject(Id = "ContentPopup/Root")]
		private readonly ContentPopupScript contentPopupScript;

		[Inject(Id = "ContentContainer")]
		private readonly RectTransform contentContainerTransform;

		[Inject]
		protected readonly ILocalizationManager localizationManager;

		private const string OkTextKey = "Popup_Ok";

		private const string CancelTextKey = "Popup_Cancel";

		protected abstract RectTransform GetContent();

		protected abstract string GetTitle();

		protected override void InitializeController()
		{
			// The work happens in Do; Subscribe has no handler and only keeps the stream running
			// until the controller's disposable ends it.
			ObservableExtensions.Subscribe<PopupState<T>>(Observable.Do<PopupState<T>>(this.popupStateStream, delegate(PopupState<T> popupState)
			{
				this.SetPopup(popupState);
			})).AddTo(base.Disposable);
		}

		/// <summary>
		/// Returns every child of the content and footer slots to the hidden container, so content
		/// left by an earlier popup sharing this root is removed.
		/// </summary>
		private void CleanPopup()
		{
			foreach (Transform contentChild in this.contentPopupScript.GetContentChilds())
			{
				this.ResetContent(contentChild);
			}
			foreach (Transform footerChild in this.contentPopupScript.GetFooterChilds())
			{
				this.ResetFooter(footerChild);
			}
		}

		private void SetPopup(PopupState<T> popupState)
		{
			// Any state other than Closed, including Opening, keeps the root, camera and canvas
			// on.
			bool isVisible = popupState.TransitionState != PopupTransitionState.Closed;
			this.contentPopupRoot.gameObject.SetActive(isVisible);
			this.popupCamera.enabled = isVisible;
			this.popupCanvas.enabled = isVisible;
			if (popupState.TransitionState == PopupTransitionState.Opening)
			{
				this.CleanPopup();
				this.SetContent();
				this.SetFooter();
				this.SetButtons(popupState);
				this.titleText.text = this.GetTitle();
				this.titleText2.text = this.GetTitle2();
				// Rebuilds layout right away, so the content, footer and text set above are sized
				// in this frame.
				LayoutRebuilder.ForceRebuildLayoutImmediate(this.contentPopupRoot);
			}
			else if (popupState.TransitionState == PopupTransitionState.Closed && popupState.ClosingReason != PopupClosingReason.NotClosedByUser)
			{
				// Reached only when closed with a reason other than NotClosedByUser. That reason
				// leaves content parented in the popup until the next opening cleans it.
				this.ResetContent();
				this.ResetFooter();
			}
		}

		private void SetButtons(PopupState<T> popupState)
		{
			// Compares the flag value numerically: with only Close set, the value equals Close, so
			// the button root is hidden.
			this.contentPopupScript.SetButtonRootVisible(popupState.PopupButtons > PopupButton.Close);
			this.okButton.gameObject.SetActive((popupState.PopupButtons & PopupButton.Ok) == PopupButton.Ok);
			this.cancelButton.gameObject.SetActive((popupState.PopupButtons & PopupButton.Cancel) == PopupButton.Cancel);
			if ((popupState.PopupButtons & PopupButton.Ok) == PopupButton.Ok)
			{
				this.okText.text = this.localizationManager.Get(this.GetOkButtonKey(), "*OK*");
			}
			if ((popupState.PopupButtons & PopupButton.Cancel) == PopupButton.Cancel)
			{
				this.cancelText.text = this.localizationManager.Get(this.GetCancelButtonKey(), "*CANCEL*");
			}
			this.closeButton.gameObject.SetActive((popupState.PopupButtons & PopupButton.Close) == PopupButton.Close);
		}

		private void SetContent()
		{
			// The default GetContentHeight calls GetContent again, so GetContent runs more than
			// once per opening.
			RectTransform content = this.GetContent();
			content.gameObject.SetActive(true);
			this.contentPopupScript.SetContent(content, this.GetContentHeight());
		}

		private void SetFooter()
		{
			RectTransform footer = this.GetFooter();
			if (footer != null)
			{
				this.SetFooter(footer);
			}
			else
			{
				this.contentPopupScript.ResetFooter();
			}
		}

		/// <summary>
		/// The default reads the content's current rect height, taken before it is placed in the
		/// popup and before the layout rebuild.
		/// </summary>
		protected virtual float GetContentHeight()
		{
			return this.GetContent().rect.height;
		}

		protected virtual void ResetContent()
		{
			this.ResetContent(this.GetContent());
		}

		private void ResetContent(Component content)
		{
			content.transform.SetParent(this.contentContainerTransform);
			content.gameObject.SetActive(false);
		}

		protected virtual void ResetFooter()
		{
			RectTransform footer = this.GetFooter();
			if (footer != null)
			{
				this.ResetFooter(footer);
			}
		}

		private void ResetFooter(Component footer)
		{
			footer.transform.SetParent(this.contentContainerTransform);
			footer.gameObject.SetActive(false);
		}

		protected virtual string GetTitle2()
		{
			return string.Empty;
		}

		private void SetFooter(RectTransform footer)
		{
			footer.gameObject.SetActive(true);
			this.contentPopupScript.SetFooter(footer, footer.rect.height);
		}

		/// <summary>
		/// Null means no footer: SetFooter clears the footer slot and ResetFooter does nothing.
		/// </summary>
		protected virtual RectTransform GetFooter()
		{
			return null;
		}

		protected virtual string GetOkButtonKey()
		{
			return OkTextKey;
		}

		protected virtual string GetCancelButtonKey()
		{
			return CancelTextKey;
		}
	}
}

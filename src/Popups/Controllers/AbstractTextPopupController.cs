/*
 * Popup controller whose content is a shared message element; each GetContent call refills its
 * text from GetMessage before returning its transform.
 */
using Popups.Contents;
using UnityEngine;
using Zenject;

namespace Popups.Controllers
{
	public abstract class AbstractTextPopupController<T> : AbstractContentPopupController<T>
	{
		[Inject(Id = "PopupContents/Message")]
		private readonly MessageContentScript content;

		protected abstract string GetMessage();

		protected override RectTransform GetContent()
		{
			content.Message.text = GetMessage();
			return content.Transform;
		}
	}
}

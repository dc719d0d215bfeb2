/*
 * Supplies the localized title and message and a fixed content height for the exit-application
 * text popup, filling the hooks that the base text popup controller calls.
 */
using Common.Zenject;
using Localization.Contracts;
using Popups.Entities;
using UnityEngine;
using Zenject;

namespace Popups.Controllers
{
    public class ExitApplicationPopupController : AbstractTextPopupController<ExitApplicationPopup>
    {
        [Inject]
        private ILocalizationManager localizationManager;

        protected override string GetMessage()
        {
            return localizationManager.Get("Popup_ExitApplication_Message", "***Message***");
        }

        protected override float GetContentHeight()
        {
            // Fixed at 100 whatever the length of the localized message.
            return 100;
        }

        protected override string GetTitle()
        {
            return localizationManager.Get("Popup_ExitApplication_Title", "***TITLE***");
        }
    }
}

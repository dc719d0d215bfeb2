/*
 * Request value carrying the consent type the preferences controller should switch to.
 */
using Ad.Entities;

namespace User.Models
{
    public struct WantToChangeConsentType
    {
        public ConsentType ConsentType;

        public WantToChangeConsentType(ConsentType consentType)
        {
            ConsentType = consentType;
        }
    }
}

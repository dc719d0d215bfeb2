/*
 * Value wrapper for the stored ConsentType held in the preferences controller's consent property.
 * Its field is public and writable.
 */
using Ad.Entities;

namespace User.Models
{
    public struct GdprConsentType
    {
        public ConsentType ConsentType;

        public GdprConsentType(ConsentType consentType)
        {
            ConsentType = consentType;
        }
        
        public override string ToString()
        {
            return $"ConsentType: {ConsentType}";
        }
    }
}

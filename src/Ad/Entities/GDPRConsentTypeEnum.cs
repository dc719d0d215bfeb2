/*
 * Enumerates stored GDPR consent answers and the actions a user can take on a consent prompt.
 */
namespace Ad.Entities
{
    public enum ConsentType
    {
        None = 0,
        No = 1,
        Yes = 2,
        Irrelevant = 3,
        Close = 4,
        MustAsk = 5
    }
    
    public enum GdprConsentAction
    {
        Accept = 1,
        Decline = 2,
        Ask = 3
    }
}

/*
 * Consent actions as powers of two (2, 4, 8). These differ from the GdprConsentAction values 1 to
 * 3, so a plain cast between the two enums does not keep the meaning.
 */
namespace PluginsAdditions.AdinCubeAdditions.Rx.Entities
{
    public enum AdinCubeConsentAction
    {
        Accept = 2,
        Decline = 4,
        Ask = 8
    }
}

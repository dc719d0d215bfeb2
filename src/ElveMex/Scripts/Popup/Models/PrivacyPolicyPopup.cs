/*
 * A data-free struct; its type is all that sets it apart.
 */
namespace ElveMex.Scripts.Popup.Models
{
  public struct PrivacyPolicyPopup
  {
  }
}

/*
 * A data-free struct whose type alone distinguishes it from the other popup models.
 */
namespace ElveMex.Scripts.Popup.Models
{
  public struct HintRewardedConfirmationPopup
  {
  }
}

/*
 * A controller whose initialization does nothing.
 */
using Common.Zenject;

namespace Common.Adjust.Controllers
{
    public class AdjustEventController : AbstractController
    {
        protected override void InitializeController()
        {
        }
    }
}

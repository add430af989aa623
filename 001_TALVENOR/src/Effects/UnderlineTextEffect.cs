/*
 * Xamarin.Forms routing effect, resolved to a platform implementation by its name.
 */
using Xamarin.Forms;

namespace TALVENOR.Effects
{
    public class UnderlineTextEffect : RoutingEffect
    {
        public UnderlineTextEffect() : base("TALVENOR.UnderlineTextEffect")
        {
        }
    }
}

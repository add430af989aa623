using TALVENOR.Data;
using TALVENOR.Framework;
using TALVENOR.Services;
using TALVENOR.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Ranking
{
    public partial class ProtectedRankingPage : ContentBasePage
    {
    }
}

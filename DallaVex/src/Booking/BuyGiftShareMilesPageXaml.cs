using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Missing from the sources: binds the buy/gift/share miles page to BuyGiftShareMilesViewModel
    /// so the XAML root can refer to it.
    /// </summary>
    public class BuyGiftShareMilesPageXaml : BaseContentPage<BuyGiftShareMilesViewModel>
    {
    }
}

/*
 * Page bound to BoardingPassEmailInputViewModel through the shared generic base page.
 */
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.CheckIn
{
    public class BoardingPassEmailInputXaml : BaseContentPage<BoardingPassEmailInputViewModel> { }
}

using Xamarin.Forms;
using Xamarin.Forms.Xaml;




namespace DallaVex.Shared
{
    
}

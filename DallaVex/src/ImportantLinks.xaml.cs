/*
 * Page that lists important links, with a view model supplied by the generic base page; loading
 * the links starts during construction.
 */
using System;
using System.Threading.Tasks;
using DallaVex.Shared;
#pragma warning disable IDE0060 // Remove unused parameter
namespace DallaVex
{
    public partial class ImportantLinks : ImportantLinksXaml
    {
        public ImportantLinks()
        {
            try
            {
                InitializeComponent();
                // The load runs on the thread pool and the constructor does not wait for it, so
                // the catch below covers only its start.
                Task.Run(async () => await ViewModel.PrepareImportantLinks());
            }
            catch (Exception error)
            {
                Utility.ErrorLog(error, GetType().FullName + "." + GetType().Name);
            }
        }
    }

    public class ImportantLinksXaml : BaseContentPage<ImportantLinksViewModel>
    {

    }
}

/*
 * Async callback for showing an action sheet; its Task yields a string result.
 */
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public delegate Task<string> DisplayActionSheetEventHandler(object source, DisplayActionSheetEventArgs args);
}

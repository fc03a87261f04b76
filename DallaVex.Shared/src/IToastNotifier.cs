/*
 * Toast contract: Notify shows one message for a duration and returns Task<bool>, and HideAll
 * takes no arguments. Info, Information and INFORMATION are three distinct values.
 */
using System;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public enum ToastNotificationType
    {
        Info,
        Success,
        Error,
        Warning,
        Alert,
        Information,
        INFORMATION
    }

    public interface IToastNotifier
    {
        Task<bool> Notify(ToastNotificationType type, string title, string description, TimeSpan duration, object context = null);
        void HideAll();
    }
}

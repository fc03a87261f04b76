using System;

namespace DallaVex.Shared
{
    /// <summary>
    /// Arguments PageService hands to the page that shows the alert; a null Cancel means a single
    /// button.
    /// </summary>
    public class DisplayAlertEventArgs : EventArgs
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Ok { get; set; }
        public string Cancel { get; set; }
    }

    public class DisplayActionSheetEventArgs : EventArgs
    {
        public string Title { get; set; }
        public string Cancel { get; set; }
        public string Destructions { get; set; }
        public string[] Buttons { get; set; }
    }

    public class CheckInEventArgs : EventArgs
    {
        public string PNR { get; set; }
        public string LastName { get; set; }
    }

    public class IsPagePushedEventArgs : EventArgs
    {
        public object PageInstance { get; set; }
    }

    public class BookNowEventArgs : EventArgs
    {
    }

    public class AppColorEventArgs : EventArgs
    {
    }
}

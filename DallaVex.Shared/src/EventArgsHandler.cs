/*
 * Event arguments that carry a page to push, normally or modally, and the selected seats; each
 * value is a public field, not a property.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class PushAsyncEventArgs : EventArgs
    {
        #region Public Properties 
        public Page page;
        #endregion
    }

    public class PushModalAsyncEventArgs : EventArgs
    {
        #region Public Properties 
        public Page page;
        #endregion
    }

    public class SeatSelectedEventArgs : EventArgs
    {
        #region Public Properties 
        public List<SeatRes> SeatMapList;
        #endregion
    }
}

/*
 * Event tracking for clicks and screen views; a single type argument T sets both the key type and
 * the value type of customParams.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public interface ITorleRen
    {  
        void SendClickedEvent<T>(string eventPath, string eventDescription, string eventType, IDictionary<T, T> customParams);
        void SendScreenViewEvent<T>(string screenName, string eventPath, string eventDescription, string eventType, IDictionary<T, T> customParams);
    }
}

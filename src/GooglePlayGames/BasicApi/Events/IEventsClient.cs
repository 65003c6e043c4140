/*
 * Event access: fetch every event or one by id from the chosen source, with status and result
 * returned through callbacks, and increment an event by a step count.
 */
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEventsClient
    {
        void FetchAllEvents(DataSource source,
                Action<ResponseStatus, List<IEvent>> callback);

        void FetchEvent(DataSource source, string eventId,
                Action<ResponseStatus, IEvent> callback);

        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}

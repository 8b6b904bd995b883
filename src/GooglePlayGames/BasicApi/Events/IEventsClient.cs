/*
 * Event visibility values, and a client that fetches one event or all events through callbacks
 * with a status, and increments an event by a number of steps.
 */
namespace GooglePlayGames.BasicApi.Events {
  using System;
  using System.Collections.Generic;

  public enum EventVisibility {
    Hidden = 1, Revealed = 2
  }

  public interface IEventsClient {
    void FetchEvent(DataSource source, string eventId,
        Action<ResponseStatus, IEvent> callback);

    void FetchAllEvents(DataSource source,
        Action<ResponseStatus, List<IEvent>> callback);

    void IncrementEvent(string eventId, uint stepsToIncrement);
  }
}

using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data
{
  public abstract class EventInfo
  {
      public abstract string EventId { get; set; }

      public abstract Event Event { get; set; }

      public abstract DateTime EventEndDate { get; }
      
      /// <summary>
      /// Gets a value indicating whether this <see cref="Lorrorio.SabersEdge.Data.EventInfo"/> should never end.
      /// This is mostly used for event that are not wall time driven. For example the Facebook linking promotion.
      /// </summary>
      /// <value><c>true</c> if should never end; otherwise, <c>false</c>.</value>
      public bool ShouldNeverEnd
      {
          get
          {
              // DateTime.MaxValue marks an event with no end date.
              return EventEndDate == DateTime.MaxValue;
          }
      }

      public bool HasExpired
      {
          get
          {
              // Compared against server time, not the device clock. Never-ending events never
              // expire.
              return (!ShouldNeverEnd && EventEndDate < TimeTracker.Instance.ServerTime);
          }
      }
  }
}

/*
 * Read-only event description: a numeric id and a string id, the event type, and the end date as
 * text.
 */
using System;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public interface IEvent
{
    int Id
    {
        get;
    }

    string StaticId
    {
        get;
    }

    EventType Type
    {
        get;
    }

    string EndDate
    {
        get;
    }
}

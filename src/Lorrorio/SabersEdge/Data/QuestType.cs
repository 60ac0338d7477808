/*
 * Lists quest kinds from Main 0 through Daily 4.
 */
using System;

namespace Lorrorio.SabersEdge.Data
{
    public enum QuestType
    {
        Main,
        Random,
        Multiplayer,
        Side,
        Daily
    }
}

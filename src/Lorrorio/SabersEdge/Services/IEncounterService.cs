/*
 * Encounter service: StartEncounter takes the encounter and the active crew, CharacterDeath takes
 * one character, and EndEncounter takes bonus currency and an integer rating. Every call reports
 * through a callback, and EndEncounter also passes an EncounterEndResult.
 */
using Lorrorio.SabersEdge.Data;
using System;
using System.Collections.Generic;

namespace Lorrorio.SabersEdge.Services
{
    public interface IEncounterService
    {
        void StartEncounter(Encounter encounter, IEnumerable<Character> activeCrew, Action<EncounterServiceResult> onComplete);
        void CharacterDeath(Character character, Action<EncounterServiceResult> onComplete);
        void EndEncounter(Currency bonusLootedCurrency, int rating, Action<EncounterServiceResult, EncounterEndResult> onComplete);
    }
}

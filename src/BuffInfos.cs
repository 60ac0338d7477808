/*
 * Character and level handed to each buff effect hook.
 */
using Lorrorio.SabersEdge.Data;

public struct BuffInfos {
    public CharacterComponent Character { get; set; }
    public int Level { get; set; }
 }

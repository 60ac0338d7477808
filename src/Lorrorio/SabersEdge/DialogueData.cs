
/*
 * DialogueType is declared in Lorrorio.SabersEdge, but DialogueSide is declared in
 * Lorrorio.SabersEdge.Data.
 */
namespace Lorrorio.SabersEdge
{
    public enum DialogueType
    {
        Start,
        Battle,
        End
    }
}

namespace Lorrorio.SabersEdge.Data
{
    public enum DialogueSide
    {
        Left,
        Right
    }

}

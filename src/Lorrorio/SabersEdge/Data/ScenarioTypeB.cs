
/*
 * Tutorial scenario ids are pinned to 0 through 7 with None as 0, so TutorialN always equals N.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum ScenarioTypeB
    {
        None = 0,
        Tutorial1 = 1,
        Tutorial2 = 2,
        Tutorial3 = 3,
        Tutorial4 = 4,
        Tutorial5 = 5,
        Tutorial6 = 6,
        Tutorial7 = 7,
    }
}

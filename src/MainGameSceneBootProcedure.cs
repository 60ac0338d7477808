using System.Collections.Generic;
using Lorrorio.Boot;

/// <summary>
/// The fight scene's boot (BootProcedures.MainGame): after the common steps, the encounter (the one
/// the transition chose, else the default), its region and environment, the board, the fight UI and
/// the stage with both crews, then the texts.
/// </summary>
public class MainGameSceneBootProcedure : BootProcedureBase
{
    public override List<BaseBootStep> Steps
    {
        get
        {
            List<BaseBootStep> steps = BaseSteps;
            steps.Add(new ScreenInitializationBootStep());
            steps.Add(new SceneDataLoadingBootStep());
            steps.Add(new EnvironmentLoadingBootStep());
            steps.Add(new BoardGenerationBootStep());
            steps.Add(new UIInitializationBootStep());
            steps.Add(new StageInitializationBootStep());
            steps.Add(new LocalizeBootStep());
            return steps;
        }
    }
}

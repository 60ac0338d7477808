using System.Collections.Generic;
using Lorrorio.Boot;

/// <summary>
/// The boot of a fight started from an environment scene (BootProcedures.Environment): the same as
/// the fight scene's, except that the environment is the scene itself, so none is loaded.
/// </summary>
public class EnvironmentSceneBootProcedure : BootProcedureBase
{
    public override List<BaseBootStep> Steps
    {
        get
        {
            List<BaseBootStep> steps = BaseSteps;
            steps.Add(new ScreenInitializationBootStep());
            steps.Add(new SceneDataLoadingBootStep());
            steps.Add(new BoardGenerationBootStep());
            steps.Add(new UIInitializationBootStep());
            steps.Add(new StageInitializationBootStep());
            steps.Add(new LocalizeBootStep());
            return steps;
        }
    }
}

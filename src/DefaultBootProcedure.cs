using System.Collections.Generic;
using Lorrorio.Boot;

/// <summary>
/// The title scene's boot (BootProcedures.Start): the common steps, then the screen orientation and
/// the scene's texts. Logging in is left to the title screen (LoginView and its LoginController).
/// </summary>
public class DefaultBootProcedure : BootProcedureBase
{
    public override List<BaseBootStep> Steps
    {
        get
        {
            List<BaseBootStep> steps = BaseSteps;
            steps.Add(new ScreenInitializationBootStep());
            steps.Add(new LocalizeBootStep());
            return steps;
        }
    }
}

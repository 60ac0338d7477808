using System.Collections.Generic;
using Lorrorio.Boot;

/// <summary>
/// The boot of the world loader scene (BootProcedures.WorldLoader), added to the world map when the
/// player travels to another region (the new region is already the current one): the region's
/// content is brought up to date and its scene replaces the old region's, then the texts, the save
/// of the new current region and the region's music. The world's entities are already there; they
/// find their places in the new region when loading completes.
/// </summary>
public class WorldOverviewLoaderBootProcedure : BootProcedureBase
{
    public override List<BaseBootStep> Steps
    {
        get
        {
            List<BaseBootStep> steps = BaseSteps;
            steps.Add(new LoadRegionBundles());
            steps.Add(new InitializeRegion());
            steps.Add(new LocalizeBootStep());
            steps.Add(new SaveGameBootStep());
            steps.Add(new WorldMusicInitializationBootStep());
            return steps;
        }
    }
}

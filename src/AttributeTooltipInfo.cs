/// <summary>
/// What the attribute tooltip shows: a title and a description, both already localized.
/// </summary>
public class AttributeTooltipInfo
{
    public string Title { get; set; }

    public string Description { get; set; }
}

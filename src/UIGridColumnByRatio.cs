/*
 * Sets how many items per row the UIGrid shows, based on screen shape, whenever the object is
 * enabled or Refresh is called, then repositions the grid. In generic mode it compares the UI
 * width at the root's active height against a limit. Otherwise it matches the width/height ratio
 * against fixed targets.
 */
using UnityEngine;

[RequireComponent(typeof(UIGrid))]
public class UIGridColumnByRatio : MonoBehaviour 
{
    private const float _ratio3_4 = 0.75f;
    private const float _ratio2_3 = 0.6666667f;
    private const float _ratio10_16 = .625f;
    private const float _ratio9_16 = .5625f;

    public float screenWidthLimit = 872f;
    [Header("Generic Column Counts")]
    public int columnNarrow = 3;
    public int columnWide = 4;

    public bool UseGeneric = true;
    [Header("Aspect Column Counts")]
    public int column16_9 = 6;
    public int column16_10 = 6;
    public int column3_2 = 7;
    public int column4_3 = 8;
    /// <summary>
    /// The largest difference between the screen ratio and a target that WithinMargin still counts
    /// as a match.
    /// </summary>
    public float margin_of_error = 0.01f;

    void OnEnable()
    {
        Refresh();
    }

    #region Public Methods

    public void Refresh()
    {
        UIGrid grid = GetComponent<UIGrid>();
        UIAnchor uIAnchor = GetComponent<UIAnchor>();
        UIRoot root = GetComponentInParent<UIRoot>();

        float _screenRatio = (float)Screen.width / (float)Screen.height;

        if (UseGeneric == false)
        {
            //Revert to defaults
            uIAnchor.relativeOffset = new Vector2(0f, 0f);

            // Ratios are width over height and are tried in order: 768x1024 gives 0.75 and picks
            // column4_3. If none matches within the margin, maxPerLine keeps its previous value.
            if (WithinMargin(_screenRatio, _ratio3_4))
            {
                grid.maxPerLine = column4_3;
            }

            else if (WithinMargin(_screenRatio, _ratio2_3))
            {
                grid.maxPerLine = column3_2;
            }

            else if (WithinMargin(_screenRatio, _ratio10_16))
            {
                grid.maxPerLine = column16_10;
            }
            
            else if(WithinMargin(_screenRatio, _ratio9_16))
            {
                grid.maxPerLine = column16_9;
            }
            uIAnchor.enabled = true;
        }
        else
        {
            //Old Method
            float activeWidth = ((float)root.activeHeight) * _screenRatio;
            if (activeWidth > screenWidthLimit)
            {
                grid.maxPerLine = columnWide;
            }
            else
            {
                grid.maxPerLine = columnNarrow;
            }
        }
       
        grid.Reposition();
    }

    #endregion

    #region Private Methods

    private bool WithinMargin(float ratio, float target)
    {
        return Mathf.Abs(ratio - target) <= margin_of_error;
    }

    #endregion
}

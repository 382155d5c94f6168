using UnityEngine;

/// <summary>
/// Scales the object evenly so that its combined bounds width equals XMaxSize percent of the screen
/// width. This runs on Awake and, unless calulateStartOnly is set, on every FixedUpdate. With
/// scaleDownOnly set, objects that are already narrower are left as they are.
/// </summary>
public class XScaleModifayer : MonoBehaviour
{
    public bool scaleDownOnly = false;
    public bool calulateStartOnly = false;
    public float XMaxSize = 10f;

    void Awake()
    {
        Calculate();
    }

    void FixedUpdate()
    {
        if (!calulateStartOnly)
        {
            Calculate();
        }
    }

    public void Calculate()
    {
        var elementCombinedBounds = PreviewScreenUtil.getObjectBounds(gameObject);
        // On a 1920-pixel-wide screen with XMaxSize 10 the target is 192, so a bound 384 wide is
        // scaled by 0.5.
        float sizeOfElement = Screen.width / 100f * XMaxSize;
        if ((elementCombinedBounds.width < sizeOfElement) && scaleDownOnly)
            return;
        var sizeAdjustor = sizeOfElement / elementCombinedBounds.width;
        gameObject.transform.localScale = gameObject.transform.localScale * sizeAdjustor;
    }
}

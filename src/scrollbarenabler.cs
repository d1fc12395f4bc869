/*
 * Records whether the content is taller than its container each time Unity reports a change in
 * this RectTransform's size.
 */
using UnityEngine;

using UnityEngine.UI;

public class scrollbarenabler : MonoBehaviour
{
    public RectTransform container;
    public RectTransform content;
    public Scrollbar scrollbar;
    bool enableScrollbar;

    // Update is called once per frame
    void Update()
    {
    }

    void OnRectTransformDimensionsChange()
    {
        enableScrollbar = container.rect.height < content.rect.height;
    }
}

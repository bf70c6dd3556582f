/*
 * Recolours a UI graphic's vertices with a vertical gradient, from bottomColor at the lowest
 * vertex to topColor at the highest. First it takes the top colour from an XTweenColor on the same
 * object, and the alpha for both colours from an XTweenAlpha. Both are written back into the
 * serialized fields. It then finds the vertical extent of the mesh and rebuilds the triangle
 * stream with the new colours.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[AddComponentMenu("UI/Effects/Gradient")]
public class XGradient : BaseMeshEffect
{
    [SerializeField]
    private Color32 topColor = Color.white;
    [SerializeField]
    private Color32 bottomColor = Color.black;


    public override void ModifyMesh(VertexHelper aHelper)
    {
        if (GetComponent<XTweenColor>() != null)
        {
            topColor = GetComponent<XTweenColor>().value;
        }

        if (GetComponent<XTweenAlpha>() != null)
        {
            Color topTemp = topColor;
            topTemp.a = GetComponent<XTweenAlpha>().value;
            topColor = topTemp;
            Color bottomTemp = bottomColor;
            bottomTemp.a = GetComponent<XTweenAlpha>().value;
            bottomColor = bottomTemp;
        }

        // The serialized colours are updated even while the effect is inactive; only the mesh
        // change is skipped.
        if (!IsActive())
            return;

        List<UIVertex> fList = new List<UIVertex>();
        aHelper.GetUIVertexStream(fList);
        int fCount = fList.Count;
        if (fCount == 0)
            return;
        float fBottomY = fList[0].position.y;
        float fTopY = fList[0].position.y;

        for (int i = 1; i < fCount; i++)
        {
            float y = fList[i].position.y;
            if (y > fTopY)
            {
                fTopY = y;
            }
            else if (y < fBottomY)
            {
                fBottomY = y;
            }
        }

        float fHeight = fTopY - fBottomY;

        for (int i = 0; i < fCount; i++)
        {
            UIVertex uiVertex = fList[i];
            // The vertex height fraction picks the colour: with bottom 0 and top 100, a vertex at
            // y 25 gets the colour 25% of the way from the bottom colour to the top. The original
            // vertex colour is replaced, not tinted.
            uiVertex.color = Color32.Lerp(bottomColor, topColor, (uiVertex.position.y - fBottomY) / fHeight);
            fList[i] = uiVertex;
        }

        aHelper.Clear();
        // GetUIVertexStream yields three vertices per triangle, so the edited list is added back
        // as a triangle stream.
        aHelper.AddUIVertexTriangleStream(fList);
    }
}

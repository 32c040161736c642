/*
 * Recolors a UI graphic's mesh with a vertical two-color gradient. ModifyMesh first scans the
 * vertex stream for the lowest and highest y. It then rewrites every vertex color according to its
 * height between those two values.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;
	
[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
    public Color32 topColor = Color.white;
    public Color32 bottomColor = Color.black;
	
    public override void ModifyMesh(VertexHelper helper)
    {
        if (!IsActive() || helper.currentVertCount == 0)
            return;
        
        List<UIVertex> vertexList = new List<UIVertex>();
        helper.GetUIVertexStream(vertexList);
        
        // Both bounds start at the first vertex; the vertex count check above guarantees that at
        // least one exists.
        var bottomY = vertexList[0].position.y;
        var topY = vertexList[0].position.y;
        
        for (var i = 1; i < vertexList.Count; i++)
        {
            var y = vertexList[i].position.y;
            if (y > topY)
            {
                topY = y;
            }
            else if (y < bottomY)
            {
                bottomY = y;
            }
        }

        var uiElementHeight = topY - bottomY;
        
        UIVertex vertex = new UIVertex();
        for (var i = 0; i < helper.currentVertCount; i++)
        {
            helper.PopulateUIVertex(ref vertex, i);
            // t is the vertex height as a fraction of the full height: with bottomY -50 and topY
            // 50, a vertex at y 0 gets t 0.5, halfway between bottomColor and topColor.
            vertex.color = Color32.Lerp(bottomColor, topColor, (vertex.position.y - bottomY) / uiElementHeight);
            helper.SetUIVertex(vertex, i);
        }
    }
}

/*
 * Draws an eight-direction outline for UI graphics on top of Unity's Shadow effect. ModifyMesh
 * pulls the triangle vertex stream, passes it to ModifyVertices and rebuilds the mesh from the
 * result.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ModifiedShadow : Shadow
{
    public ModifiedShadow()
    { }

    /// <summary>
    /// Copies verts[start..end) to the end of the list, then shifts the originals by (x, y) and
    /// tints them. With useGraphicAlpha, an effect alpha of 128 on a vertex alpha of 128 gives 64.
    /// </summary>
    protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
    {
        UIVertex vt;

        var neededCpacity = verts.Count + end - start;
        if (verts.Capacity < neededCpacity)
            verts.Capacity = neededCpacity;

        for (int i = start; i < end; ++i)
        {
            vt = verts[i];
            verts.Add(vt);

            Vector3 v = vt.position;
            v.x += x;
            v.y += y;
            vt.position = v;
            var newColor = color;
            if (useGraphicAlpha)
                newColor.a = (byte)((newColor.a * verts[i].color.a) / 255);
            vt.color = newColor;
            verts[i] = vt;
        }
    }

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;

        List<UIVertex> verts = new List<UIVertex>();
        vh.GetUIVertexStream(verts);

        ModifyVertices(verts);

        vh.Clear();
        vh.AddUIVertexTriangleStream(verts);
    }

    public virtual void ModifyVertices(List<UIVertex> verts)
    {
    }
}

public class Outline8 : ModifiedShadow
{
    public override void ModifyVertices(List<UIVertex> verts)
    {
        if (!IsActive())
            return;

        verts.Capacity = verts.Count * 9;

        // For N vertices, each of the eight passes shifts one block of N and copies it forward.
        // The list ends with 9N vertices, with the unshifted original last so it is drawn on top.
        var start = verts.Count;
        int counter = 0;
        for (int x = -1; x <= 1; x++)
        {
            for (int y = -1; y <= 1; y++)
            {
                if (x != 0 || y != 0)
                {
                    var end = counter + start;
                    ApplyShadow(verts, effectColor, counter, end, effectDistance.x * x, effectDistance.y * y);
                    counter = end;
                }
            }
        }
    }
}

/*
 * Draws an outline as rings of shadow copies around a UI graphic: ring j of circleCount is offset
 * by j / circleCount of effectDistance, and each ring has sampleIncrement more copies than the
 * ring inside it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CircleOutline :  ModifiedShadow
{

	[SerializeField] private int m_circleCount = 2;
	[SerializeField] private int m_firstSample = 4;
	[SerializeField] private int m_sampleIncrement = 2;
	/// <summary>
	/// Each setter clamps its value and marks the graphic's vertices dirty so the mesh is rebuilt.
	/// </summary>
	public int circleCount
	{

		get { return m_circleCount; }
		set
		{
			m_circleCount = Mathf.Max (value, 1);
			if (graphic != null)
				graphic.SetVerticesDirty ();
		}
	}

	public int firstSample
	{
		get { return m_firstSample; }
		set
		{
			m_firstSample = Mathf.Max (value, 2);
			if (graphic != null)
				graphic.SetVerticesDirty ();
		}
	}

	public int sampleIncrement
	{
		get { return m_sampleIncrement; }
		set
		{
			m_sampleIncrement = Mathf.Max (value, 1);
			if (graphic != null)
				graphic.SetVerticesDirty ();
		}
	}

	public override void ModifyVertices (List<UIVertex> verts)
	{
		if (!IsActive ())
			return;
		
		// vcount sums the copies over all rings: with the defaults 4, 2 and 2 it is (8 + 2) * 2 /
		// 2 = 10, four on the first ring and six on the second.
		int vcount = (m_firstSample * 2 + m_sampleIncrement * (m_circleCount - 1)) * m_circleCount / 2;
		verts.Capacity = verts.Count * (vcount + 1);
		
		int start = verts.Count;
		
		var sourceIndex = 0;
		var samples = m_firstSample;
		var dist_x = effectDistance.x / circleCount;
		var dist_y = effectDistance.y / circleCount;
		for (var j = 1; j <= m_circleCount; j++) {
			var dx = dist_x * j;
			var dy = dist_y * j;
			
			var dtheta = Mathf.PI * 2 / samples;
			// Odd rings start half a step around, placing their samples between those of even
			// rings.
			var theta = (j % 2) * dtheta * 0.5f;
			for (var i = 0; i < samples; i++) {
				var destIndex = sourceIndex + start;
				ApplyShadow (verts, effectColor, sourceIndex, destIndex, dx * Mathf.Cos (theta), dy * Mathf.Sin (theta));
				sourceIndex = destIndex;
				theta += dtheta;
			}
			samples += m_sampleIncrement;
		}
	}
}

/*
 * Outlines UI Text by drawing eight tinted copies of its vertices, each offset in a different
 * direction, before the text itself.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
	[AddComponentMenu("UI/ToJ Effects/Better Outline", 0)]
	[RequireComponent(typeof(Text))]
	public class BetterOutline : Shadow
	{
		List<UIVertex> m_Verts = new List<UIVertex>();

		protected BetterOutline() { }

		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive())
				return;

			vh.GetUIVertexStream(m_Verts);

			var originalCount = m_Verts.Count;

			// start and end bound the newest copy of the text; each ApplyShadowZeroAlloc call
			// offsets and recolors that range in place and appends an untouched copy, so 6
			// vertices become 54 after the eight passes.
			var start = 0;
			var end = 0;
			for (var i = -1; i <= 1; i++)
			{
				for (var j = -1; j <= 1; j++)
				{
					// Diagonal outlines
					if (i != 0 && j != 0)
					{
						start = end;
						end = m_Verts.Count;
						// 0.707 approximates 1/√2, so diagonal offsets reach about as far as the
						// straight ones when the x and y distances match.
						ApplyShadowZeroAlloc(m_Verts, effectColor, start, m_Verts.Count, i * effectDistance.x * 0.707f, j * effectDistance.y * 0.707f);
					}
				}
			}

			// X Outline
			start = end;
			end = m_Verts.Count;
			ApplyShadowZeroAlloc(m_Verts, effectColor, start, m_Verts.Count, -effectDistance.x, 0f);

			start = end;
			end = m_Verts.Count;
			ApplyShadowZeroAlloc(m_Verts, effectColor, start, m_Verts.Count, effectDistance.x, 0f);


			// Y Outline
			start = end;
			end = m_Verts.Count;
			ApplyShadowZeroAlloc(m_Verts, effectColor, start, m_Verts.Count, 0f, -effectDistance.y);

			start = end;
			end = m_Verts.Count;
			ApplyShadowZeroAlloc(m_Verts, effectColor, start, m_Verts.Count, 0f, effectDistance.y);

			// TMP Add-On Fancy Text outline
			if ( GetComponent<Text> ().material.shader == Shader.Find("Text Effects/Fancy Text") ) {
				// Outline vertices fill the first Count − originalCount slots, because the
				// unshifted text ends up at the back.
				for (int i = 0; i < m_Verts.Count - originalCount; i++) {
					// prevents the outline vertices from using the uv1 channel which is customized inside TMP Add-On Fancy Text
					UIVertex vertex = m_Verts [i];
					vertex.uv1 = new Vector2(0, 0); 
					m_Verts[i] = vertex;
				}

			}

			vh.Clear();
			vh.AddUIVertexTriangleStream(m_Verts);

		}
	}
}

// Stand-in for Unity's UI (uGUI): graphics, controls and the mesh effects that BetterOutline builds on.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
		public Vector2 uv1;
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() => isActiveAndEnabled;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		static readonly Material defaultMaterial = new Material { name = "Default UI Material", shader = Shader.Find("UI/Default") };

		public Color color { get; set; } = Color.white;
		public Material material { get; set; } = defaultMaterial;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; } = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	/// <summary>
	/// Has no onClick, unlike Unity's Button.
	/// </summary>
	public class Button : UIBehaviour
	{
	}

	public class ScrollRect : UIBehaviour
	{
		public RectTransform content { get; set; }
	}

	public class Slider : UIBehaviour
	{
		float max = 1f, current;

		public float maxValue
		{
			get => max;
			set
			{
				max = value;
				this.value = current;
			}
		}

		public float value
		{
			get => current;
			// Clamps to 0..maxValue with no minValue and no onValueChanged event, whereas Unity
			// clamps to minValue..maxValue and notifies listeners.
			set => current = System.Math.Clamp(value, 0f, System.Math.Max(0f, max));
		}
	}

	// Holds the triangle stream itself (Unity keeps vertices and indices).
	public class VertexHelper
	{
		readonly List<UIVertex> stream = new List<UIVertex>();

		public void Clear() => stream.Clear();

		public void GetUIVertexStream(List<UIVertex> output)
		{
			output.Clear();
			output.AddRange(stream);
		}

		public void AddUIVertexTriangleStream(List<UIVertex> verts) => stream.AddRange(verts);
	}

	public abstract class BaseMeshEffect : UIBehaviour
	{
		public abstract void ModifyMesh(VertexHelper vh);
	}

	public class Shadow : BaseMeshEffect
	{
		public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
		public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);

		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive())
			{
				return;
			}
			var output = new List<UIVertex>();
			vh.GetUIVertexStream(output);
			ApplyShadowZeroAlloc(output, effectColor, 0, output.Count, effectDistance.x, effectDistance.y);
			vh.Clear();
			vh.AddUIVertexTriangleStream(output);
		}

		// Appends a copy of verts[start, end) and turns the originals into the shadow, drawn first.
		protected void ApplyShadowZeroAlloc(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
		{
			if (verts.Capacity < verts.Count + end - start)
			{
				verts.Capacity = verts.Count + end - start;
			}
			for (int i = start; i < end; ++i)
			{
				var vt = verts[i];
				verts.Add(vt);
				vt.position = new Vector3(vt.position.x + x, vt.position.y + y, vt.position.z);
				var newColor = color;
				// Always scales by the vertex alpha, which Unity does only while useGraphicAlpha
				// is true (its default).
				newColor.a = (byte)(newColor.a * verts[i].color.a / 255);
				vt.color = newColor;
				verts[i] = vt;
			}
		}
	}
}

// Stand-in for the 2D Toolkit sprite library: text meshes, and the renderer, which prints them.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public const float GlyphWidth = 6;
	public const float LineHeight = 10;

	public string text = "";
	public Color color = Color.white;

	public Bounds GetEstimatedMeshBoundsForString(string str)
	{
		string[] lines = str.Split('\n');
		Bounds bounds = new Bounds();
		bounds.size = new Vector3(lines.Max(l => l.Length) * GlyphWidth, lines.Length * LineHeight, 0);
		return bounds;
	}
}

// The renderer: prints the lines of the visible text meshes, top to bottom, then left to right.
public static class tk2dTextRenderer
{
	public static void Render(TextWriter writer)
	{
		var lines = EngineHost.behaviours.OfType<tk2dTextMesh>().Where(m => m.gameObject.activeInHierarchy)
			.SelectMany(m => Regex.Replace(m.text, @"\^(\^|C[0-9A-Fa-f]{8})", c => c.Value == "^^" ? "^" : "").Split('\n')
				.Select((line, i) => new { line, m.color, x = m.transform.position.x, y = m.transform.position.y - i * tk2dTextMesh.LineHeight }))
			.Where(l => l.line.Trim().Length > 0).OrderByDescending(l => l.y).ThenBy(l => l.x);
		foreach (var l in lines)
		{
			writer.WriteLine("{0,5} {1,5}  {2}{3}", l.x, l.y, l.line, l.color.Equals(Color.white) ? "" : "   RGBA " + l.color.r + " " + l.color.g + " " + l.color.b + " " + l.color.a);
		}
	}
}

/*
 * Saves and restores the state of a list of objects as text. Each object and each of its children,
 * inactive ones included, gets one line of fields separated by ';': local position, euler angles,
 * scale, the active flag, then one colour per renderer. DeserializeObjects walks the same objects
 * in the same order and reads the lines back by index. The hierarchies and renderer counts must
 * therefore match those at saving time.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Records and restores what the panes' show and hide tweens change: local position, rotation and
/// scale, the active flag and the material colours of each object and its children.
/// </summary>
public static class Serialization
{
	public static string SerializeObjects(List<GameObject> objects)
	{
		StringBuilder data = new StringBuilder();
		foreach (GameObject go in objects)
		{
			foreach (Transform tf in go.GetComponentsInChildren<Transform>(true))
			{
				data.Append(Write(tf.localPosition)).Append(';');
				data.Append(Write(tf.localEulerAngles)).Append(';');
				data.Append(Write(tf.localScale)).Append(';');
				// activeSelf is used, so a child under an inactive parent keeps its own flag.
				data.Append(tf.gameObject.activeSelf ? "1" : "0");
				foreach (Renderer r in tf.GetComponents<Renderer>())
				{
					Color c = r.material.color;
					// The field reads r,g,b,a, for example ";1,0.5,0,1".
					data.Append(';').Append(Write(new Vector3(c.r, c.g, c.b))).Append(',').Append(Write(c.a));
				}
				data.Append('\n');
			}
		}
		return data.ToString();
	}

	public static void DeserializeObjects(List<GameObject> objects, string data)
	{
		string[] lines = data.Split('\n');
		int line = 0;
		foreach (GameObject go in objects)
		{
			foreach (Transform tf in go.GetComponentsInChildren<Transform>(true))
			{
				// The counter runs across all objects, and the empty text after the final '\n' is
				// never read.
				string[] parts = lines[line++].Split(';');
				tf.localPosition = ReadVector(parts[0]);
				tf.localEulerAngles = ReadVector(parts[1]);
				tf.localScale = ReadVector(parts[2]);
				tf.gameObject.SetActive(parts[3] == "1");
				Renderer[] renderers = tf.GetComponents<Renderer>();
				for (int i = 0; i < renderers.Length; i++)
				{
					// Renderer i takes field 4+i, the order in which SerializeObjects wrote them.
					string[] colour = parts[4 + i].Split(',');
					Vector3 rgb = ReadVector(colour[0] + "," + colour[1] + "," + colour[2]);
					renderers[i].material.color = new Color(rgb.x, rgb.y, rgb.z, Read(colour[3]));
				}
			}
		}
	}

	private static string Write(float f)
	{
		// Round-trip, culture-invariant text gives back the exact float, and its '.' never
		// collides with the ',' separators.
		return f.ToString("R", CultureInfo.InvariantCulture);
	}

	private static string Write(Vector3 v)
	{
		return Write(v.x) + "," + Write(v.y) + "," + Write(v.z);
	}

	private static float Read(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	private static Vector3 ReadVector(string s)
	{
		string[] p = s.Split(',');
		return new Vector3(Read(p[0]), Read(p[1]), Read(p[2]));
	}
}

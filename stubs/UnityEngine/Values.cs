// Stand-in for Unity's UnityEngine: vectors, rotations, colours and Mathf
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red
		{
			get { return new Color(1, 0, 0, 1); }
		}

		public static Color green
		{
			get { return new Color(0, 1, 0, 1); }
		}

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Mathf
	{
		public static float Min(float a, float b)
		{
			return Math.Min(a, b);
		}

		public static float Max(float a, float b)
		{
			return Math.Max(a, b);
		}
	}

	public static class ColorUtility
	{
		// parses #RGB, #RRGGBB and #RRGGBBAA
		public static bool TryParseHtmlString(string htmlString, out Color color)
		{
			color = default(Color);
			string hex = htmlString ?? "";
			if (hex.Length == 4)
			{
				hex = "#" + string.Concat(hex.Skip(1).Select(digit => new string(digit, 2)));
			}
			// Unlike Unity, which also reads #RGBA and colour names such as red, this stub returns
			// false for those.
			if (!hex.StartsWith("#") || (hex.Length != 7 && hex.Length != 9) || !uint.TryParse(hex.Substring(1), NumberStyles.AllowHexSpecifier, null, out uint value))
			{
				return false;
			}
			if (hex.Length == 7)
			{
				value = value << 8 | 0xFF;
			}
			color = new Color((value >> 24) / 255f, (value >> 16 & 0xFF) / 255f, (value >> 8 & 0xFF) / 255f, (value & 0xFF) / 255f);
			return true;
		}
	}
}

// Small working replacement of the outside script PlayerPrefsX: each value list is kept as one plain
// string through PlayerPrefs.SetString.
using System.Globalization;
using UnityEngine;

public class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
	}

	public static void SetVector3(string key, Vector3 value)
	{
		PlayerPrefs.SetString(key, Join(value.x, value.y, value.z));
	}

	public static void SetQuaternion(string key, Quaternion value)
	{
		PlayerPrefs.SetString(key, Join(value.x, value.y, value.z, value.w));
	}

	static string Join(params float[] values)
	{
		return string.Join(",", System.Array.ConvertAll(values, v => v.ToString(CultureInfo.InvariantCulture)));
	}
}

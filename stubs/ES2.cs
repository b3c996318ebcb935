// Stand-in for the ES2 save-data plug-in: a small working replacement that keeps each value as
// JSON in a file of its own under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
	static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

	static string PathOf(string identifier) { return Path.Combine(Application.persistentDataPath, identifier + ".json"); }

	public static void Save<T>(T data, string identifier)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(PathOf(identifier), JsonSerializer.Serialize(data, options));
	}

	public static bool Exists(string identifier) { return File.Exists(PathOf(identifier)); }

	public static T Load<T>(string identifier) { return JsonSerializer.Deserialize<T>(File.ReadAllText(PathOf(identifier)), options); }

	public static List<T> LoadList<T>(string identifier) { return Load<List<T>>(identifier); }

	public static Dictionary<K, V> LoadDictionary<K, V>(string identifier) { return Load<Dictionary<K, V>>(identifier); }

	public static void Delete(string identifier) { File.Delete(PathOf(identifier)); }
}

// Stand-in for Unity's Resources and TextAsset (not the engine). Load reads the game's Resources
// folder copied to the build output: <path>.json/.txt/.bytes as a TextAsset, <path>.prefab (the
// plain JSON form below) as a GameObject template outside the scene. What is not there is null.
//
// Prefab form: { "name": "X", "active": true, "tag": "Untagged",
//   "components": [ { "type": "Full.TypeName", "fields": { "field": value, "other": { "ref": "Child/Path" } } } ],
//   "children": [ { ...same form... } ] }
// A { "ref": path } value names an object of the prefab by its path from the root ("" is the root),
// giving that GameObject or the component of the field's type on it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_bytes;

		internal TextAsset(byte[] bytes)
		{
			m_bytes = bytes;
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(m_bytes); }
		}

		public override string ToString()
		{
			return text;
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();
		static readonly JsonSerializerOptions s_json = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>The Resources folder in the build output.</summary>
		public static string Folder
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		public static Object Load(string path)
		{
			if (s_assets.TryGetValue(path, out Object asset)) return asset;
			string file = Path.Combine(Folder, path);
			if (File.Exists(file + ".prefab"))
			{
				asset = ReadPrefab(File.ReadAllText(file + ".prefab"));
			}
			else
			{
				string text = new[] { ".json", ".txt", ".bytes" }.Select(e => file + e).FirstOrDefault(File.Exists);
				if (text == null) return null;
				asset = new TextAsset(File.ReadAllBytes(text));
			}
			asset.name = Path.GetFileName(path);
			s_assets[path] = asset;
			return asset;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}

		/// <summary>
		/// Gives Resources an asset at a path, as a test's stand-in for a file of the game's Resources
		/// folder (e.g. an engine scene prefab). A GameObject leaves the scene and becomes a template.
		/// </summary>
		public static void Add(string path, Object asset)
		{
			if (asset is GameObject template)
			{
				foreach (GameObject go in template.SelfAndDescendants()) go.m_inScene = false;
				template.m_activeSelf = true;
			}
			s_assets[path] = asset;
		}

		internal static void Reset()
		{
			s_assets.Clear();
		}

		static GameObject ReadPrefab(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				var refs = new List<Action<GameObject>>();
				GameObject root = ReadNode(doc.RootElement, refs);
				foreach (Action<GameObject> resolve in refs) resolve(root);
				return root;
			}
		}

		static GameObject ReadNode(JsonElement node, List<Action<GameObject>> refs)
		{
			var go = new GameObject(node.TryGetProperty("name", out JsonElement name) ? name.GetString() : "GameObject", false);
			if (node.TryGetProperty("active", out JsonElement active)) go.m_activeSelf = active.GetBoolean();
			if (node.TryGetProperty("tag", out JsonElement tag)) go.tag = tag.GetString();
			if (node.TryGetProperty("components", out JsonElement components))
			{
				foreach (JsonElement entry in components.EnumerateArray())
				{
					Type type = FindType(entry.GetProperty("type").GetString());
					var component = (Component)Activator.CreateInstance(type, true);
					component.m_gameObject = go;
					go.m_components.Add(component);
					if (!entry.TryGetProperty("fields", out JsonElement fields)) continue;
					foreach (JsonProperty field in fields.EnumerateObject())
					{
						SetMember(component, field, refs);
					}
				}
			}
			if (node.TryGetProperty("children", out JsonElement children))
			{
				foreach (JsonElement child in children.EnumerateArray())
				{
					GameObject childObject = ReadNode(child, refs);
					childObject.transform.m_parent = go.transform;
					go.transform.m_children.Add(childObject.transform);
				}
			}
			return go;
		}

		static void SetMember(Component component, JsonProperty field, List<Action<GameObject>> refs)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			FieldInfo info = null;
			PropertyInfo property = null;
			for (Type t = component.GetType(); t != null && info == null && property == null; t = t.BaseType)
			{
				info = t.GetField(field.Name, all | BindingFlags.DeclaredOnly);
				property = info == null ? t.GetProperty(field.Name, all | BindingFlags.DeclaredOnly) : null;
			}
			if (info == null && property == null) throw new MissingMemberException(component.GetType().Name, field.Name);
			Type memberType = info != null ? info.FieldType : property.PropertyType;
			Action<object> set = v => { if (info != null) info.SetValue(component, v); else property.SetValue(component, v); };
			if (field.Value.ValueKind == JsonValueKind.Object && field.Value.TryGetProperty("ref", out JsonElement path))
			{
				string target = path.GetString();
				refs.Add(root =>
				{
					GameObject go = target.Length == 0 ? root : root.transform.Find(target).gameObject;
					set(memberType == typeof(GameObject) ? (object)go : go.GetComponent(memberType));
				});
			}
			else
			{
				set(JsonSerializer.Deserialize(field.Value.GetRawText(), memberType, s_json));
			}
		}

		static Type FindType(string name)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(name);
				if (type != null) return type;
			}
			throw new TypeLoadException("No type " + name);
		}
	}
}

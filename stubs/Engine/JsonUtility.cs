// Stand-in for UnityEngine.JsonUtility: Unity's serializable fields only.
#pragma warning disable SYSLIB0050 // the attribute flags Unity's serializer reads
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		public static string ToJson(object obj) { return ToJson(obj, false); }
		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			MemoryStream ms = new MemoryStream();
			using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = prettyPrint, SkipValidation = true }))
				WriteObject(w, obj);
			return Encoding.UTF8.GetString(ms.ToArray());
		}

		public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrEmpty(json)) return null;
			// Any type is created here, MonoBehaviour and ScriptableObject subclasses included,
			// whereas Unity refuses those in FromJson and needs FromJsonOverwrite for them.
			object obj = Activator.CreateInstance(type, true);
			using (JsonDocument doc = JsonDocument.Parse(json)) return ReadObject(doc.RootElement, obj);
		}

		static void WriteObject(Utf8JsonWriter w, object obj)
		{
			w.WriteStartObject();
			foreach (FieldInfo f in Serialization.Fields(obj.GetType()))
			{
				if (!Serialization.IsSupported(f.FieldType)) continue;
				w.WritePropertyName(f.Name);
				WriteValue(w, f.FieldType, f.GetValue(obj));
			}
			w.WriteEndObject();
		}

		static void WriteValue(Utf8JsonWriter w, Type t, object v)
		{
			if (t == typeof(string)) w.WriteStringValue((string)v ?? "");
			else if (t == typeof(bool)) w.WriteBooleanValue((bool)v);
			else if (t == typeof(float) || t == typeof(double))
			{
				double d = Convert.ToDouble(v);
				string s = t == typeof(float) ? ((float)v).ToString("R", CultureInfo.InvariantCulture) : d.ToString("R", CultureInfo.InvariantCulture);
				if (double.IsNaN(d) || double.IsInfinity(d)) s = "0";
				w.WriteRawValue(s, true);
			}
			else if (t.IsEnum) w.WriteNumberValue(Convert.ToInt64(v));
			else if (t.IsPrimitive) w.WriteRawValue(Convert.ToString(v, CultureInfo.InvariantCulture), true);
			else if (Serialization.ElementType(t) is Type et)
			{
				w.WriteStartArray();
				if (v != null) foreach (object e in (IEnumerable)v) WriteValue(w, et, e);
				w.WriteEndArray();
			}
			else WriteObject(w, v ?? Activator.CreateInstance(t, true));
		}

		static object ReadObject(JsonElement e, object obj)
		{
			if (e.ValueKind != JsonValueKind.Object) return obj;
			foreach (FieldInfo f in Serialization.Fields(obj.GetType()))
			{
				if (!Serialization.IsSupported(f.FieldType) || !e.TryGetProperty(f.Name, out JsonElement v)) continue;
				f.SetValue(obj, ReadValue(v, f.FieldType, f.GetValue(obj)));
			}
			return obj;
		}

		static object ReadValue(JsonElement v, Type t, object current)
		{
			if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.ValueKind == JsonValueKind.Null ? null : v.GetRawText();
			if (t == typeof(bool)) return v.ValueKind == JsonValueKind.True || (v.ValueKind == JsonValueKind.Number && v.GetDouble() != 0);
			if (t.IsEnum) return Enum.ToObject(t, v.ValueKind == JsonValueKind.Number ? (long)v.GetDouble() : 0L);
			if (t.IsPrimitive)
			{
				double d = v.ValueKind == JsonValueKind.Number ? v.GetDouble() : 0;
				if (t == typeof(long) && v.ValueKind == JsonValueKind.Number && v.TryGetInt64(out long l)) return l;
				return Convert.ChangeType(t == typeof(float) || t == typeof(double) ? d : Math.Truncate(d), t, CultureInfo.InvariantCulture);
			}
			if (Serialization.ElementType(t) is Type et)
			{
				IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
				if (v.ValueKind == JsonValueKind.Array)
					foreach (JsonElement item in v.EnumerateArray()) list.Add(ReadValue(item, et, null));
				if (!t.IsArray) return list;
				Array arr = Array.CreateInstance(et, list.Count);
				list.CopyTo(arr, 0);
				return arr;
			}
			return ReadObject(v, current ?? Activator.CreateInstance(t, true));
		}
	}

	static class Serialization
	{
		static readonly Dictionary<Type, List<FieldInfo>> cache = new Dictionary<Type, List<FieldInfo>>();

		// Public or [SerializeField] instance fields, not [NonSerialized] or readonly, base classes first.
		internal static List<FieldInfo> Fields(Type type)
		{
			if (cache.TryGetValue(type, out List<FieldInfo> list)) return list;
			list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
			{
				List<FieldInfo> own = new List<FieldInfo>();
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly) continue;
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) own.Add(f);
				}
				list.InsertRange(0, own);
			}
			cache[type] = list;
			return list;
		}

		static bool Ser(Type t) { return (t.Attributes & TypeAttributes.Serializable) != 0; }

		internal static Type ElementType(Type t)
		{
			if (t.IsArray && t.GetArrayRank() == 1) return t.GetElementType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
			return null;
		}

		// Types JsonUtility writes: primitives, string, enums, lists/arrays of them, [Serializable] classes and structs.
		internal static bool IsSupported(Type t)
		{
			if (t.IsPrimitive || t == typeof(string) || t.IsEnum) return true;
			Type et = ElementType(t);
			if (et != null) return ElementType(et) == null && IsSupported(et);
			// Fields that reference a UnityEngine.Object are left out of the output here, whereas
			// Unity's ToJson writes them as an object that holds the instance ID.
			if (typeof(Object).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || t.IsGenericType || t.IsPointer) return false;
			return Ser(t) && (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null);
		}
	}
}

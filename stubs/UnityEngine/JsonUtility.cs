// Stand-in for Unity's UnityEngine.JsonUtility (engine not available here): Unity's serialization rules applied to Newtonsoft.Json through a contract resolver.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	public static class JsonUtility
	{
		static readonly JsonSerializer serializer = JsonSerializer.Create(new JsonSerializerSettings
		{
			ContractResolver = new UnityRules(), ObjectCreationHandling = ObjectCreationHandling.Replace, CheckAdditionalContent = true
		});

		public static string ToJson(object obj) { return ToJson(obj, false); }

		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			var s = new StringWriter();
			using (var w = new JsonTextWriter(s) { Formatting = prettyPrint ? Formatting.Indented : Formatting.None, Indentation = 4 })
				serializer.Serialize(w, obj);
			return s.ToString();
		}

		public static T FromJson<T>(string json)
		{
			try { return serializer.Deserialize<T>(new JsonTextReader(new StringReader(json))); }
			catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
		}

		// Public and [SerializeField] instance fields only, of supported types: primitives, string, enums (as numbers),
		// [Serializable] classes and structs of user code, and one-level arrays and List<T> of those. No properties,
		// dictionaries, decimal or engine object references. Null strings, arrays, lists and objects are written as
		// empty values, like Unity.
		sealed class UnityRules : DefaultContractResolver
		{
			protected override List<MemberInfo> GetSerializableMembers(Type objectType)
			{
				var list = new List<MemberInfo>();
				for (Type t = objectType; t != null && t != typeof(object); t = t.BaseType)
					list.InsertRange(0, Array.FindAll(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
						f => (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && Supported(f.FieldType)));
				return list;
			}

			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				JsonProperty p = base.CreateProperty(member, memberSerialization);
				p.Readable = p.Writable = true;
				p.ValueProvider = new Empty(p.ValueProvider, ((FieldInfo)member).FieldType);
				return p;
			}

			static bool Supported(Type t)
			{
				if (t.IsArray) return t.GetArrayRank() == 1 && Element(t.GetElementType());
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Element(t.GetGenericArguments()[0]);
				return Element(t);
			}

			static bool Element(Type t)
			{
				if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return t != typeof(IntPtr) && t != typeof(UIntPtr);
				return t.Assembly != typeof(object).Assembly && !t.IsGenericType && !t.IsAbstract && !t.IsInterface
					&& !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false);
			}
		}

		sealed class Empty : IValueProvider
		{
			readonly IValueProvider inner;
			readonly Type type;

			public Empty(IValueProvider inner, Type type) { this.inner = inner; this.type = type; }

			public void SetValue(object target, object value) { inner.SetValue(target, value); }

			public object GetValue(object target)
			{
				object v = inner.GetValue(target);
				if (v != null) return v;
				if (type == typeof(string)) return "";
				if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
				if (type.IsGenericType) return Activator.CreateInstance(type);
				// A class that holds itself stays null (Unity cuts such chains at a depth limit).
				bool self = Array.Exists(type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), f => f.FieldType == type);
				return self ? null : Activator.CreateInstance(type, true);
			}
		}
	}
}

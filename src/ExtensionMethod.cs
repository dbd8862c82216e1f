/*
 * Extension helpers used across the game. The Transform helpers rewrite one part of a position or
 * scale vector. The string helpers measure how wide text will look on screen. DumpFields uses
 * reflection to turn an object's field values into an indented text tree: it prints simple fields
 * first, then calls itself on fields that hold other objects. The collection, Image and exception
 * parts are small and stand on their own.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine.Events;

public static class ArrayUtility {

	 // ----- Transform -----

	 public static void SetParentAndReset (this Transform target, GameObject parent) {
		target.SetParentAndReset(parent.transform);
	}
	/// <summary>
	/// Sets the parent, then zeroes the local position and sets local scale to one, so the child
	/// sits exactly on the parent's origin; rotation is left unchanged.
	/// </summary>
	public static void SetParentAndReset (this Transform target, Transform parent) {
		// Parent
		target.parent = parent;
		// Reset transform
		target.SetLocalPosition(Vector3.zero);
		target.SetLocalScale(Vector3.one);
	}

	// * local position
	public static void SetLocalX (this Transform self, float x) {
		// localPosition returns a struct copy, so a component can't be set in place; the vector is
		// read, edited and assigned back, and the same pattern repeats below.
		Vector3 vector = self.transform.localPosition;
		vector.x = x;
		self.transform.localPosition = vector;
	}
	public static float GetLocalX (this Transform self) {	return self.transform.localPosition.x; }
	public static void SetLocalY (this Transform self, float y) {
		Vector3 vector = self.transform.localPosition;
		vector.y = y;
		self.transform.localPosition = vector;
	}
	public static float GetLocalY (this Transform self) {	return self.transform.localPosition.y; }
	public static void SetLocalZ (this Transform self, float z) {
		Vector3 vector = self.transform.localPosition;
		vector.z = z;
		self.transform.localPosition = vector;
	}
	public static float GetLocalZ (this Transform self) {	return self.transform.localPosition.z; }
	/// <summary>
	/// All three components are overwritten, so the value read first has no effect on the result.
	/// </summary>
	public static void SetLocalPosition (this Transform self, float x, float y, float z) {
		Vector3 vector = self.transform.localPosition;
		vector.x = x;
		vector.y = y;
		vector.z = z;
		self.transform.localPosition = vector;
	}
	public static void SetLocalPosition (this Transform self, Vector3 value) { self.transform.localPosition = value; }
	public static Vector3 GetLocalPosition (this Transform self) { return self.transform.localPosition; }

	// * position
	public static void SetX (this Transform self, float x) {
		Vector3 vector = self.transform.position;
		vector.x = x;
		self.transform.position = vector;
	}
	public static float GetX (this Transform self) { return self.transform.position.x; }
	public static void SetY (this Transform self, float y) {
		Vector3 vector = self.transform.position;
		vector.y = y;
		self.transform.position = vector;
	}
	public static float GetY (this Transform self) { return self.transform.position.y; }
	public static void SetZ (this Transform self, float z) {
		Vector3 vector = self.transform.position;
		vector.z = z;
		self.transform.position = vector;
	}
	public static float GetZ (this Transform self) { return self.transform.position.z; }
	public static void SetPosition (this Transform self, float x, float y, float z) {
		Vector3 vector = self.transform.position;
		vector.x = x;
		vector.y = y;
		vector.z = z;
		self.transform.position = vector;
	}
	public static void SetPosition (this Transform self, Vector3 value) {
		self.transform.position = value;
	}
	public static Vector3 GetPosition (this Transform self) {
		return self.transform.position;
	}

	// * scale
	public static void SetLocalScaleX (this Transform self, float x) {
		Vector3 vector = self.transform.localScale;
		vector.x = x;
		self.transform.localScale = vector;
	}
	public static float GetLocalScaleX (this Transform self) { return self.transform.localScale.x; } 
	public static void SetLocalScaleY (this Transform self, float y) {
		Vector3 vector = self.transform.localScale;
		vector.y = y;
		self.transform.localScale = vector;
	}
	public static float GetLocalScaleY (this Transform self) { return self.transform.localScale.y; } 
	public static void SetLocalScaleZ (this Transform self, float z) {
		Vector3 vector = self.transform.localScale;
		vector.z = z;
		self.transform.localScale = vector;
	}
	public static float GetLocalScaleZ (this Transform self) { return self.transform.localScale.z; } 
	public static void SetLocalScale (this Transform self, float x, float y, float z) {
		Vector3 vector = self.transform.localScale;
		vector.x = x;
		vector.y = y;
		vector.z = z;
		self.transform.localScale = vector;
	}
	public static void SetLocalScale (this Transform self, Vector3 value) { self.transform.localScale = value; } 
	public static Vector3 GetLocalScale (this Transform self) { return self.transform.localScale; } 



	// ----- String -----

	public static bool EqualsString (this string self, string value) {
		// The static string.Equals compares ordinally and accepts nulls: two nulls are equal, one
		// null is not.
		return string.Equals(self, value);
	}

	/// <summary>
	/// Appends each argument's text with no separator and reads no format placeholders:
	/// "a".ConcatFormat(1, "b") gives "a1b".
	/// </summary>
	public static string ConcatFormat (this string self, params object[] args) {
		return self + string.Concat(args);
	}


	// 타입 검사(Class)
	private static bool IsClassField (FieldInfo field) {
		// class type 인가?
		if (field.FieldType.IsClass == false) { return false; }

		// Decides whether DumpFields should recurse into a field. A List<int> field counts as a
		// class, while string, string[], int[] and arrays of value types such as float[] are
		// printed inline.
		System.Type fieldType = field.FieldType;

		if (fieldType == typeof(String)) { return false; }
		if (fieldType == typeof(String[])) { return false; }
		if (fieldType == typeof(Int32[])) { return false; }
		if (fieldType.IsArray && fieldType.GetElementType().IsValueType) { return false; }

		return true;
	}


	/// <summary>
	/// A null array gives "null" and an empty array gives an empty string; otherwise items are
	/// joined by commas with "null" for null items, so {1, 2} gives "1,2".
	/// </summary>
	private static string JoinArray<T> (T[] items) {
		if (items == null) { return "null"; }
		if (items.Length == 0) { return String.Empty; }

		string result = (items[0] != null) ? items[0].ToString() : "null";
		
		for (int i = 1; i < items.Length; i++) {
			result += ",";
			if (items[i] == null) {
				result += "null";
			} else {
				result += items[i];
			}
		}

		return result;
	}





	/// <summary>
	/// Writes "[title]" at the given indent, then one "[name][value]" line per simple field one tab
	/// deeper. After all of those, it dumps each class field as a nested block.
	/// </summary>
	public static string DumpFields<T> (this T target, string indent, string title) where T : class {
		StringBuilder builder = new StringBuilder();

		builder.Append(indent + "[" + title + "]" + Environment.NewLine);
		indent += "\t";

		List<FieldInfo> classFields = new List<FieldInfo>();

		FieldInfo[] fields = target.GetType().GetFields(BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		foreach (var field in fields) {		
			string fieldName = field.Name;

			string valueText = (field.GetValue(target) != null) ? field.GetValue(target).ToString() : "null";

			// A class field whose value is null is printed inline as "null" and is not recursed
			// into.
			if ((valueText != "null") && (IsClassField(field) == true)) {
				classFields.Add(field);
			} else {
				string text = String.Empty;

				// Array 타입인 경우
				if (field.FieldType.IsArray == true) {
					System.Type fieldType = field.FieldType;

					// Only the array types listed here are joined. A value-type array of another
					// element type, such as an enum array, leaves the text empty.
					if (fieldType == typeof(Boolean[]))		{ text = JoinArray<Boolean>(field.GetValue(target) as Boolean[]); } 
					else if (fieldType == typeof(Byte[]))		{ text = JoinArray<Byte>(field.GetValue(target) as Byte[]); } 
					else if (fieldType == typeof(SByte[]))	{ text = JoinArray<SByte>(field.GetValue(target) as SByte[]); } 
					else if (fieldType == typeof(Char[]))		{ text = JoinArray<Char>(field.GetValue(target) as Char[]); } 
					else if (fieldType == typeof(Decimal[]))	{ text = JoinArray<Decimal>(field.GetValue(target) as Decimal[]); } 
					else if (fieldType == typeof(Double[]))	{ text = JoinArray<Double>(field.GetValue(target) as Double[]); } 
					else if (fieldType == typeof(Single[]))	{ text = JoinArray<Single>(field.GetValue(target) as Single[]); }
					else if (fieldType == typeof(Int32[]))	{ text = JoinArray<Int32>(field.GetValue(target) as Int32[]); }
					else if (fieldType == typeof(UInt32[]))	{ text = JoinArray<UInt32>(field.GetValue(target) as UInt32[]); } 
					else if (fieldType == typeof(Int64[]))	{ text = JoinArray<Int64>(field.GetValue(target) as Int64[]); }
					else if (fieldType == typeof(UInt64[]))	{ text = JoinArray<UInt64>(field.GetValue(target) as UInt64[]); } 
					else if (fieldType == typeof(Int16[]))	{ text = JoinArray<Int16>(field.GetValue(target) as Int16[]); } 
					else if (fieldType == typeof(UInt16[]))	{ text = JoinArray<UInt16>(field.GetValue(target) as UInt16[]); } 
					else if (fieldType == typeof(String[]))	{ text = JoinArray<String>(field.GetValue(target) as String[]); }
				} else {
					// Strips an auto-property backing field name to the property name: for
					// "<Score>k__BackingField", '<' is at 0 and '>' at 6, so Substring(1, 5) gives
					// "Score".
					int bracketIndex = fieldName.IndexOf('<');
					if (bracketIndex >= 0) {
						fieldName = fieldName.Substring(bracketIndex + 1, fieldName.LastIndexOf('>') - 1);
					}
					
					text = valueText;
				}

				builder.Append(indent + String.Format("[{0}][{1}]", fieldName, text) + Environment.NewLine);
			}

			
		}

		// Second pass: class fields are printed after every simple field, whatever their
		// declaration order.
		foreach (var classField in classFields) {
			string fieldName = classField.Name;
			int bracketIndex = fieldName.IndexOf('<');
			if (bracketIndex >= 0) {
				fieldName = fieldName.Substring(bracketIndex + 1, fieldName.LastIndexOf('>') - 1);
			}

			if (classField.FieldType.IsArray == true) {
				builder.Append(indent + "[" + fieldName + "]" + Environment.NewLine);

				// Elements here are always reference types, because IsClassField sends value-type
				// arrays to the first pass, so array covariance lets the cast to object[] succeed.
				object[] items = classField.GetValue(target) as object[];
				for (int i = 0; i < items.Length; i++) {					
					string itemName = fieldName + "[" + i + "]";

					if (items[i] == null) {
						builder.Append(indent + "\t[" + itemName + "]" + Environment.NewLine);
						builder.Append(indent + "\t\t[null]"+ Environment.NewLine);
						continue;
					}

					// Each element block is titled "name[i]" and indented one tab deeper than the
					// array's own header line.
					builder.Append(items[i].DumpFields("\t" + indent, itemName));
				}

			} else {
				// A non-array object keeps the current indent, so its title line lines up with its
				// sibling fields.
				builder.Append(classField.GetValue(target).DumpFields(indent, fieldName));
			}
		}

		return builder.ToString();
	}

	/// <summary>
	/// Drops bracket characters and everything between them, without counting nesting: "ab[cd]e"
	/// gives "abe", and "a[b[c]d]e" gives "ade", because the first ']' ends the skipping.
	/// </summary>
	public static string StripBrackets (this String text) {	// Contain []
		Boolean inBracket = false;
		char[] chars = text.ToCharArray();
		String result = String.Empty;

		for (int i = 0; i < chars.Length; i++) {
			if (chars[i] == '[') { inBracket = true; }
			else if (chars[i] == ']') { inBracket = false; }
			else {
				if (inBracket == true) { continue; }
				result += chars[i];
			}
		}
		return result;
	}


	/// <summary>
	/// Counts wide characters as 2 and others as 1, then halves rounding up. "ab가" is 1+1+2 = 4,
	/// giving 2; "abc" is 3, giving 1+1 = 2.
	/// </summary>
	public static int GetDisplayWidth (this String text) {
		String result = text.StripBrackets();

		char[] chars = result.ToCharArray();
		Int32 width = 0;
		for (int i = 0; i < chars.Length; i++) {
			width += (chars[i].IsWideChar() == true) ? 2 : 1;
		}

		return (width / 2) + (width % 2);
	}

	/// <summary>
	/// A character is wide if UTF-8 needs more than 2 bytes for it, as with Hangul syllables; ASCII
	/// and 2-byte characters count as narrow.
	/// </summary>
	public static bool IsWideChar (this char character) {
		Int32 byteCount = character.ToString().GetUtf8ByteCount();
		
		return (byteCount > 2 ) ? true : false;
	}

	public static int GetUtf8ByteCount (this String text) {
		System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("UTF-8");
		int count = 0;

		count = encoding.GetByteCount(text);

		return count;
	}


	// ----- T -----

	[System.Diagnostics.Conditional("CL_DEBUG")]
	public static void DebugCheckNull<T> (this T target) where T : class {
		if (target == null) {
			return;
		}
	}
	 
	
	


	// ----- Collection -----


	public static bool IsNullOrEmpty<T> (this IEnumerable<T> collection) {
		// 참조가 없다.
		if (collection == null) { return true; }
		
		// Only ICollection<T> is checked for a count. Other sequences are never enumerated, so an
		// empty lazy sequence returns false.
		ICollection<T> asCollection = collection as ICollection<T>;
		if (asCollection != null) {
			// 아이템이 없다.
			if (asCollection.Count < 1) { return true; }
		}

		return false;
	}


	/// <summary>
	/// Does nothing for null or for a collection that isn't an IList&lt;T&gt;. Arrays implement
	/// IList&lt;T&gt;, so {a, b, c} with 0 and 2 becomes {c, b, a}, and an out-of-range index
	/// throws from the indexer.
	/// </summary>
	public static void SwapElements<T> (this IEnumerable<T> collection, Int32 first, Int32 second) {
		if (collection == null) { return; }

		IList<T> list = collection as IList<T>;
		if (list != null) {
			T temp = list[first];
			list[first] = list[second];
			list[second] = temp;
		}
	}



	// ----- Image -----
	public static void SetAlpha (this Image image, float alpha /* 0.0f ~ 1.0f */) {
		// The colour is a struct copy, so it is edited and assigned back. The alpha is not clamped
		// here.
		Color color = image.color;
		color.a = alpha;
		image.color = color;
	}

}

/// <summary>
/// An application exception type deriving from SystemException; each constructor passes its
/// arguments to the matching base constructor.
/// </summary>
public class AppException : SystemException {
	public AppException () : base() {
	}
	public AppException(String message, Exception innerException) : base(message, innerException) {
	}
	public AppException(String message) : base(message) {
	}
}

using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Reads one value of a parameter table (a parsed JSON object, a scenario command's arguments, a
/// menu's open parameters) as the asked type. Parsed JSON gives long, double, string, bool,
/// List&lt;object&gt; and Dictionary&lt;string, object&gt;; scenario arguments are all strings. A
/// missing key, a null value or a value that does not convert gives the default.
/// </summary>
public static class ParamReader
{
	/// <summary>
	/// The date formats the server sends; anything else is tried by the general parser.
	/// </summary>
	private static readonly string[] DateFormats = new string[]
	{
		"yyyy-MM-dd HH:mm:ss",
		"yyyy/MM/dd HH:mm:ss",
		"yyyy-MM-dd",
		"yyyy/MM/dd",
	};

	public static T ReadOrDefault<T>(this IDictionary param, string key, T defaultValue)
	{
		if (param == null || key == null || !param.Contains(key))
		{
			return defaultValue;
		}
		object value = param[key];
		if (value == null)
		{
			return defaultValue;
		}
		if (value is T)
		{
			return (T)value;
		}
		object converted;
		if (TryConvert(value, typeof(T), out converted))
		{
			return (T)converted;
		}
		return defaultValue;
	}

	public static T GetValue<T>(IDictionary param, string key, T defaultValue)
	{
		return ReadOrDefault<T>(param, key, defaultValue);
	}

	public static T IOOLOPOFLPG<T>(IDictionary param, string key, T defaultValue)
	{
		return ReadOrDefault<T>(param, key, defaultValue);
	}

	private static bool TryConvert(object value, Type type, out object result)
	{
		result = null;
		try
		{
			if (type == typeof(string))
			{
				result = Convert.ToString(value, CultureInfo.InvariantCulture);
				return true;
			}
			if (type.IsEnum)
			{
				return TryConvertEnum(value, type, out result);
			}
			if (type == typeof(bool))
			{
				return TryConvertBool(value, out result);
			}
			if (type == typeof(DateTime))
			{
				return TryConvertDate(value, out result);
			}
			if (type == typeof(Color))
			{
				Color color;
				string text = value as string;
				if (text != null && ColorUtility.TryParseHtmlString(text, out color))
				{
					result = color;
					return true;
				}
				return false;
			}
			if (IsNumber(type))
			{
				return TryConvertNumber(value, type, out result);
			}
		}
		catch (FormatException)
		{
		}
		catch (InvalidCastException)
		{
		}
		catch (OverflowException)
		{
		}
		catch (ArgumentException)
		{
		}
		return false;
	}

	private static bool IsNumber(Type type)
	{
		switch (Type.GetTypeCode(type))
		{
		case TypeCode.SByte:
		case TypeCode.Byte:
		case TypeCode.Int16:
		case TypeCode.UInt16:
		case TypeCode.Int32:
		case TypeCode.UInt32:
		case TypeCode.Int64:
		case TypeCode.UInt64:
		case TypeCode.Single:
		case TypeCode.Double:
		case TypeCode.Decimal:
			return true;
		}
		return false;
	}

	/// <summary>
	/// Numbers between numeric types, numeric strings ("12", "1.5"), and bool as 1 or 0. A
	/// fraction read as an integer type is cut toward zero; a value out of the type's range fails.
	/// </summary>
	private static bool TryConvertNumber(object value, Type type, out object result)
	{
		result = null;
		string text = value as string;
		if (text != null)
		{
			text = text.Trim();
			long whole;
			double real;
			if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
			{
				value = whole;
			}
			else if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
			{
				value = real;
			}
			else
			{
				return false;
			}
		}
		bool isInteger = Type.GetTypeCode(type) != TypeCode.Single && Type.GetTypeCode(type) != TypeCode.Double && Type.GetTypeCode(type) != TypeCode.Decimal;
		if (isInteger && (value is double || value is float))
		{
			value = Math.Truncate(Convert.ToDouble(value, CultureInfo.InvariantCulture));
		}
		if (!(value is IConvertible))
		{
			return false;
		}
		result = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		return true;
	}

	/// <summary>
	/// Enums from a number or from a member name (case ignored).
	/// </summary>
	private static bool TryConvertEnum(object value, Type type, out object result)
	{
		result = null;
		string text = value as string;
		if (text != null)
		{
			text = text.Trim();
			long number;
			if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
			{
				result = Enum.ToObject(type, number);
				return true;
			}
			return Enum.TryParse(type, text, true, out result);
		}
		if (value is double || value is float)
		{
			result = Enum.ToObject(type, (long)Convert.ToDouble(value, CultureInfo.InvariantCulture));
			return true;
		}
		if (value is IConvertible)
		{
			result = Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
			return true;
		}
		return false;
	}

	/// <summary>
	/// bool from bool, from a number (non-zero is true) and from "true"/"false" or a numeric
	/// string.
	/// </summary>
	private static bool TryConvertBool(object value, out object result)
	{
		result = null;
		string text = value as string;
		if (text != null)
		{
			text = text.Trim();
			bool flag;
			if (bool.TryParse(text, out flag))
			{
				result = flag;
				return true;
			}
			double number;
			if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			{
				result = number != 0.0;
				return true;
			}
			return false;
		}
		if (value is IConvertible)
		{
			result = Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0.0;
			return true;
		}
		return false;
	}

	/// <summary>
	/// DateTime from the server's date text ("yyyy-MM-dd HH:mm:ss", read as given) or from unix
	/// seconds (as local time).
	/// </summary>
	private static bool TryConvertDate(object value, out object result)
	{
		result = null;
		string text = value as string;
		if (text != null)
		{
			text = text.Trim();
			DateTime date;
			if (DateTime.TryParseExact(text, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
				|| DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
			{
				result = date;
				return true;
			}
			long seconds;
			if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out seconds))
			{
				result = FromUnixSeconds(seconds);
				return true;
			}
			return false;
		}
		if (value is IConvertible && IsNumber(value.GetType()))
		{
			result = FromUnixSeconds(Convert.ToInt64(value, CultureInfo.InvariantCulture));
			return true;
		}
		return false;
	}

	private static DateTime FromUnixSeconds(long seconds)
	{
		return DateTimeOffset.FromUnixTimeSeconds(seconds).LocalDateTime;
	}
}

using System.Collections.Generic;

public static class TransientStore
{
	/// <summary>
	/// Static and unsynchronized, so entries persist across scene loads and calls need a single
	/// thread.
	/// </summary>
	private static Dictionary<string, object> store = new Dictionary<string, object>();

	// Stores the value, replacing any existing value for the key.
	public static void Put(string key, object value)
	{
		if (store.ContainsKey(key))
			store[key] = value;
		else
			store.Add(key, value);
	}

	// Returns the stored value (or the default) and removes the key.
	public static T Take<T>(string key, T defaultValue = default(T))
	{
		// The read happens before removal so the result comes from the stored entry; removing
		// first would always yield the default.
		T result = ParamReader.ReadOrDefault<T>(store, key, defaultValue);
		if (store.ContainsKey(key))
			store.Remove(key);
		return result;
	}
}

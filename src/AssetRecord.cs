/// <summary>
/// Holds an asset's numeric id, name and optional path as plain settable properties. The numbered
/// Get and Set methods for each property all read or write that one property, so a value set
/// through any setter is seen by every getter of the same property. No method checks or transforms
/// the values.
/// </summary>
public class AssetRecord
{
	public ulong Id
	{
		get;
		set;
	}

	public string Name
	{
		get;
		set;
	}

	public string Path
	{
		get;
		set;
	}

	/// <summary>
	/// Path defaults to null, so a record built from an id and a name alone has no path until the
	/// Path setter or a SetPathSlot call fills it.
	/// </summary>
	public AssetRecord(ulong id, string name, string path = null)
	{
		Id = id;
		Name = name;
		Path = path;
	}

	/// <summary>
	/// Leaves Id at 0 and Name and Path null until they are set.
	/// </summary>
	public AssetRecord()
	{
	}

	/// <summary>
	/// Eleven getters all return the same Id as the full ulong; none shifts or masks it the way
	/// AssetHandle's key readers do.
	/// </summary>
	public ulong GetIdSlot1()
	{
		return Id;
	}

	public ulong GetIdSlot2()
	{
		return Id;
	}

	public ulong GetIdSlot3()
	{
		return Id;
	}

	public ulong GetIdSlot4()
	{
		return Id;
	}

	public ulong GetIdSlot5()
	{
		return Id;
	}

	public ulong GetIdSlot6()
	{
		return Id;
	}

	public ulong GetIdSlot7()
	{
		return Id;
	}

	public ulong GetIdSlot8()
	{
		return Id;
	}

	public ulong GetIdSlot9()
	{
		return Id;
	}

	public ulong GetIdSlot10()
	{
		return Id;
	}

	public ulong GetIdSlot11()
	{
		return Id;
	}

	/// <summary>
	/// Each of the eleven setters writes the one Id, so the last call wins: SetIdSlot3(5) followed
	/// by SetIdSlot9(8) leaves every GetIdSlot returning 8.
	/// </summary>
	public void SetIdSlot1(ulong value)
	{
		Id = value;
	}

	public void SetIdSlot2(ulong value)
	{
		Id = value;
	}

	public void SetIdSlot3(ulong value)
	{
		Id = value;
	}

	public void SetIdSlot4(ulong value)
	{
		Id = value;
	}

	public void SetIdSlot5(ulong value)
	{
		Id = value;
	}

	public void SetIdSlot6(ulong value)
	{
		Id = value;
	}

	public void SetIdSlot7(ulong value)
	{
		Id = value;
	}

	public void SetIdSlot8(ulong value)
	{
		Id = value;
	}

	public void SetIdSlot9(ulong value)
	{
		Id = value;
	}

	public void SetIdSlot10(ulong value)
	{
		Id = value;
	}

	public void SetIdSlot11(ulong value)
	{
		Id = value;
	}

	/// <summary>
	/// Nine getters all return Name, which is null after the parameterless constructor.
	/// </summary>
	public string GetNameSlot1()
	{
		return Name;
	}

	public string GetNameSlot2()
	{
		return Name;
	}

	public string GetNameSlot3()
	{
		return Name;
	}

	public string GetNameSlot4()
	{
		return Name;
	}

	public string GetNameSlot5()
	{
		return Name;
	}

	public string GetNameSlot6()
	{
		return Name;
	}

	public string GetNameSlot7()
	{
		return Name;
	}

	public string GetNameSlot8()
	{
		return Name;
	}

	public string GetNameSlot9()
	{
		return Name;
	}

	/// <summary>
	/// Fifteen setters against nine getters; each still writes the one Name, so a value set through
	/// SetNameSlot12 is read by GetNameSlot1.
	/// </summary>
	public void SetNameSlot1(string value)
	{
		Name = value;
	}

	public void SetNameSlot2(string value)
	{
		Name = value;
	}

	public void SetNameSlot3(string value)
	{
		Name = value;
	}

	public void SetNameSlot4(string value)
	{
		Name = value;
	}

	public void SetNameSlot5(string value)
	{
		Name = value;
	}

	public void SetNameSlot6(string value)
	{
		Name = value;
	}

	public void SetNameSlot7(string value)
	{
		Name = value;
	}

	public void SetNameSlot8(string value)
	{
		Name = value;
	}

	public void SetNameSlot9(string value)
	{
		Name = value;
	}

	public void SetNameSlot10(string value)
	{
		Name = value;
	}

	public void SetNameSlot11(string value)
	{
		Name = value;
	}

	public void SetNameSlot12(string value)
	{
		Name = value;
	}

	public void SetNameSlot13(string value)
	{
		Name = value;
	}

	public void SetNameSlot14(string value)
	{
		Name = value;
	}

	public void SetNameSlot15(string value)
	{
		Name = value;
	}

	/// <summary>
	/// Fourteen getters of the same Path, which is null when no path was given.
	/// </summary>
	public string GetPathSlot1()
	{
		return Path;
	}

	public string GetPathSlot2()
	{
		return Path;
	}

	public string GetPathSlot3()
	{
		return Path;
	}

	public string GetPathSlot4()
	{
		return Path;
	}

	public string GetPathSlot5()
	{
		return Path;
	}

	public string GetPathSlot6()
	{
		return Path;
	}

	public string GetPathSlot7()
	{
		return Path;
	}

	public string GetPathSlot8()
	{
		return Path;
	}

	public string GetPathSlot9()
	{
		return Path;
	}

	public string GetPathSlot10()
	{
		return Path;
	}

	public string GetPathSlot11()
	{
		return Path;
	}

	public string GetPathSlot12()
	{
		return Path;
	}

	public string GetPathSlot13()
	{
		return Path;
	}

	public string GetPathSlot14()
	{
		return Path;
	}

	/// <summary>
	/// Eleven setters, each replacing Path outright; null or empty values are stored as given.
	/// </summary>
	public void SetPathSlot1(string value)
	{
		Path = value;
	}

	public void SetPathSlot2(string value)
	{
		Path = value;
	}

	public void SetPathSlot3(string value)
	{
		Path = value;
	}

	public void SetPathSlot4(string value)
	{
		Path = value;
	}

	public void SetPathSlot5(string value)
	{
		Path = value;
	}

	public void SetPathSlot6(string value)
	{
		Path = value;
	}

	public void SetPathSlot7(string value)
	{
		Path = value;
	}

	public void SetPathSlot8(string value)
	{
		Path = value;
	}

	public void SetPathSlot9(string value)
	{
		Path = value;
	}

	public void SetPathSlot10(string value)
	{
		Path = value;
	}

	public void SetPathSlot11(string value)
	{
		Path = value;
	}
}

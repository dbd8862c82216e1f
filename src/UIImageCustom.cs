using UnityEngine;

public class UIImageCustom : MonoBehaviour
{
	/// <summary>
	/// Serialized atlas; changing it through Atlas, AssignAtlas or ReplaceAtlas re-applies the
	/// current sprite name.
	/// </summary>
	[SerializeField] private UnityUIAtlas	m_Atlas;
	/// <summary>
	/// Holds "" rather than null once cleared through any of the name setters.
	/// </summary>
	[SerializeField] private string			m_SpriteName;

	public UnityUIAtlas Atlas
	{
		get	{ return m_Atlas; }
		set
		{
			// Assigning the same atlas again does nothing, so the sprite name is not re-applied.
			if (m_Atlas != value)
			{
				m_Atlas = value;
				
				if (!string.IsNullOrEmpty(m_SpriteName))
				{
					// Clearing the field first makes the setter's inequality check pass; with name
					// "icon" and a new atlas, the field goes from "icon" to "" and back to "icon"
					// through the setter.
					string sprite = m_SpriteName;
					m_SpriteName = "";
					SpriteName = sprite;
				}
			}
		}
	}

	public string  SpriteName	
	{
		get { return m_SpriteName; }
		set
		{
			// Null and empty are treated alike and stored as "", so a cleared name reads back as
			// "".
			if (string.IsNullOrEmpty(value))
			{
				if (!string.IsNullOrEmpty(m_SpriteName))
				{
					m_SpriteName = "";
				}
			}
			else if (m_SpriteName != value)
			{
				m_SpriteName = value;
			}
		}
	}
	
	
    /// <summary>
    /// Same rules as the SpriteName setter: null or empty clears to "", and an equal name is left
    /// as is.
    /// </summary>
    public	void ApplySpriteName(string spriteName)
	{
		if (string.IsNullOrEmpty(spriteName))
		{
			if (!string.IsNullOrEmpty(m_SpriteName))
			{
				m_SpriteName = "";
			}
		}
		else if (m_SpriteName != spriteName)
		{
			m_SpriteName = spriteName;
		}
	}
	
	/// <summary>
	/// Plain read of the field, like the getter and the other read methods below.
	/// </summary>
	public string PeekSpriteName()
	{
		return m_SpriteName;
	}
	
	public UnityUIAtlas PeekAtlas()
	{
		return m_Atlas;
	}
	/// <summary>
	/// Same steps as the Atlas setter, re-applying the name through ApplySpriteName.
	/// </summary>
	public void AssignAtlas(UnityUIAtlas atlas)
	{
		if (m_Atlas != atlas)
		{
			m_Atlas = atlas;
			
			if (!string.IsNullOrEmpty(m_SpriteName))
			{
				string sprite = m_SpriteName;
				m_SpriteName = "";
				ApplySpriteName(sprite);
			}
		}
	}
	/// <summary>
	/// Same steps as AssignAtlas.
	/// </summary>
	public void ReplaceAtlas(UnityUIAtlas atlas)
	{
		if (m_Atlas != atlas)
		{
			m_Atlas = atlas;
			
			if (!string.IsNullOrEmpty(m_SpriteName))
			{
				string sprite = m_SpriteName;
				m_SpriteName = "";
				ApplySpriteName(sprite);
			}
		}
	}
	public UnityUIAtlas ReadAtlas()
	{
		return m_Atlas;
	}
	public string ReadSpriteName()
	{
		return m_SpriteName;
	}
	public string FetchSpriteName()
	{
		return m_SpriteName;
	}
	public string LookupSpriteName()
	{
		return m_SpriteName;
	}
	/// <summary>
	/// Same rules as ApplySpriteName.
	/// </summary>
	public void WriteSpriteName(string spriteName)
	{
		if (string.IsNullOrEmpty(spriteName))
		{
			if (!string.IsNullOrEmpty(m_SpriteName))
			{
				m_SpriteName = "";
			}
		}
		else if (m_SpriteName != spriteName)
		{
			m_SpriteName = spriteName;
		}
	}
	public string CurrentSpriteName()
	{
		return m_SpriteName;
	}
	
	public UnityUIAtlas CurrentAtlas()
	{
		return m_Atlas;
	}
	/// <summary>
	/// Same rules as ApplySpriteName.
	/// </summary>
	public void AssignSpriteName(string spriteName)
	{
		if (string.IsNullOrEmpty(spriteName))        {
			if (!string.IsNullOrEmpty(m_SpriteName))
			{
				m_SpriteName = "";
			}
		}
		else if (m_SpriteName != spriteName)
		{
			m_SpriteName = spriteName;
		}
	}
}

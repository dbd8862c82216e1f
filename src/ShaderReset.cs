/*
 * On Awake, assigns the shader found by the serialized name to the serialized material and to this
 * object's Image material, whichever exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShaderReset : MonoBehaviour
{
	[SerializeField]
	private string m_ShaderName;

	[SerializeField]
	private Material m_Material;

	private void Awake()
	{
		if (null != m_Material)
		{
			m_Material.shader = Shader.Find(m_ShaderName);
		}
		if (null != GetComponent<Image>())
		{
			GetComponent<Image>().material.shader = Shader.Find(m_ShaderName);
		}
	}
}

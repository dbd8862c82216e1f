/*
 * Singleton component holding a public main-camera field shown under an Inspector header.
 */
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using UnityEngine.UI;

public class CommonObjectSingleton : SingletonMonoBehaviour<CommonObjectSingleton>
{
	[Header("--カメラ")]
	public Camera m_MainCamera;
}

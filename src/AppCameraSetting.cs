/*
 * Fits the attached camera's viewport to the fixed design aspect ratio, adding centered bars
 * either top and bottom or at the sides; Start applies it once.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class AppCameraSetting : MonoBehaviour {
	const float DesignWidth = 1334f;
	const float DesignHeight = 750f;
	private Camera cachedCamera;
	public Camera ViewCamera {
		get {
			if( null == cachedCamera )
			{
				cachedCamera = GetComponent<Camera>();
			}
			return cachedCamera;
		}
	}

	void ApplyAspectRatio()
	{
		if( null == cachedCamera )
		{
			cachedCamera = GetComponent<Camera>();
		}
		
		
		float designedAspectRatio = DesignWidth / DesignHeight;
		
		float screenAspectRatio = (float)Screen.width / (float)Screen.height;		
		float aspectRatioFix = screenAspectRatio / designedAspectRatio;
		
		// A 4:3 screen gives a fix of about 0.75, so the viewport height is 0.75 with 0.125 bars
		// above and below.
		if(1.0f > aspectRatioFix)
		{
			ViewCamera.rect = new Rect(
				0f,
				(1.0f - aspectRatioFix)/2.0f,
				1.0f,
				aspectRatioFix
			);
		}
		else
		{
			// On wider screens the ratio is inverted so the width shrinks instead.
			aspectRatioFix = 1.0f / aspectRatioFix;
			ViewCamera.rect = new Rect(
				(1.0f - aspectRatioFix)/2.0f,
				0f,
				aspectRatioFix,
				1.0f
			);			
		}
	}

	private void Start()
	{
		ApplyAspectRatio();
	}
}

/*
 * Produces a fading 2D sine shake offset. ResetShake sets the frequencies and amplitudes and stops
 * any shake, ExtendShakeTime1 starts or lengthens it, and SampleShakeOffset11, called once per
 * frame, returns the offset and counts the timer down by Time.deltaTime.
 */
using UnityEngine;

[System.Serializable]
public class UtilShake {
	//シェイク用カウンタ
	private  float mShakeTime = 0;

	//振動ベクトル
	private  float mCycleX = 0;
	private  float mCycleY = 0;

	//振幅
	private  float mMagnitudeX = 0;
	private  float mMagnitudeY = 0;

	public UtilShake()
	{
	}

	public UtilShake(float cycleX, float cycleY, float magnitudeX, float magnitudeY)
	{
		ResetShake(cycleX, cycleY, magnitudeX, magnitudeY);
	}

	public void ResetShake(float cycleX, float cycleY, float magnitudeX, float magnitudeY)
	{
		mCycleX = cycleX;
		mCycleY = cycleY;
		mMagnitudeX = magnitudeX;
		mMagnitudeY = magnitudeY;
		// Zeroing the timer stops any running shake until ExtendShakeTime1 is called again.
		mShakeTime = 0.0f;
	}
	public void ExtendShakeTime1( float shakeTime ){
		// A shorter request never cuts a longer running shake short.
		mShakeTime = Mathf.Max( shakeTime , mShakeTime );
	}
	
	public Vector3 SampleShakeOffset11 ()
	{
		if( mShakeTime > 0 ) {
			Vector3 shakePos = new Vector3();
			// Amplitude scales with the remaining time, so the shake fades linearly; with 0.5 left
			// and magnitude 2, the peak is 1.
			shakePos.x = Mathf.Sin( mShakeTime * mCycleX ) * mMagnitudeX * mShakeTime;
			shakePos.y = Mathf.Sin( mShakeTime * mCycleY ) * mMagnitudeY * mShakeTime;
			// The timer may drop below zero; later calls then return zero.
			mShakeTime -= Time.deltaTime;
			return shakePos;
		} else {
			return Vector3.zero;
		}
	}
}

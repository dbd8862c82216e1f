/*
 * Shows the frame rate in a UI text, refreshed every half second. The singleton object hides
 * itself on Awake, and ChangeActive toggles its visibility when an instance exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugCheckFPS : SingletonMonoBehaviour<DebugCheckFPS>
{
  [SerializeField]
  private Text fpsText02;
  private float updateTimer = 0.0f;
  private float fps = 0.0f;

  private void Start() => this.updateTimer = 0.0f;

  public static void ChangeActive()
  {
    if (!SingletonMonoBehaviour<DebugCheckFPS>.HasInstance)
      return;
    SingletonMonoBehaviour<DebugCheckFPS>.Instance.gameObject.SetActive(!SingletonMonoBehaviour<DebugCheckFPS>.Instance.gameObject.activeSelf);
  }

  private void Update()
  {
    this.updateTimer -= Time.deltaTime;
    // The timer starts at 0, so the first Update writes a value at once.
    if ((double) this.updateTimer > 0.0)
      return;
    // This is a one-frame sample, not an average; a deltaTime of 0.02 shows 50.
    this.fps = 1f / Time.deltaTime;
    this.updateTimer = 0.5f;
    this.fpsText02.text = this.fps.ToString();
  }

  private void Awake()
  {
    bool hasInstance = SingletonMonoBehaviour<DebugCheckFPS>.HasInstance;
    base.Awake();
    SingletonMonoBehaviour<DebugCheckFPS>.Instance.gameObject.SetActive(false);
  }
}

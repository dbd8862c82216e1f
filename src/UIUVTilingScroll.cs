/*
 * Scrolls an attached UI Image's material texture by rewriting its main texture offset every
 * frame, with tiling chosen so the texture repeats at pixel size across the rect. Start caches the
 * material and tiling, then launches the scrolling coroutine; OnEnable restarts it, while
 * OnDisable and OnDestroy stop it and reset the offset. The isScrolling flag both prevents a
 * second coroutine and ends the running loop.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[RequireComponent(typeof(Image))] // Image パーツが利用可能
public class UIUVTilingScroll : MonoBehaviour
{
    [SerializeField, Header("--スクロール量 X")] float scrollSpeedX = -0.1f;
    [SerializeField, Header("--スクロール量 Y")] float scrollSpeedY = -0.1f;


    private Material targetMaterial = null;
    private Vector2 scrollValue = new Vector2();

    Coroutine routine;

    Vector2 textureScale;

    bool isScrolling;

    // Use this for initialization
    void Start()
    {
        var image = GetComponent<Image>();
        if (image == null) { return; }        

        targetMaterial = image.material;
        if (targetMaterial == null) { return; }

        isScrolling = false;

        // 貼付けたtextureのlocalScale値、サイズを計算
        var texture = targetMaterial.GetTexture("_MainTex");
        var rectTransform = GetComponent<RectTransform>();
        var sizeDelta = rectTransform.sizeDelta;
        // A 512x256 rect with a 128x128 texture gives tiling (4, 2).
        textureScale = new Vector2(sizeDelta.x / texture.width, sizeDelta.y / texture.height);

        scrollValue = new Vector2();
        StartScroll();
    }

    void OnEnable()
    {
        // On the first enable the material is still unset, so this returns and Start begins the
        // scrolling instead.
        StartScroll();
    }

    void OnDisable()
    {
        StopScroll();
    }

    void OnDestroy()
    {
        StopScroll();
    }

    void StartScroll()
    {
        if (targetMaterial == null || isScrolling) { return; }

        isScrolling = true;
        routine = StartCoroutine( RoutineBuyCoin() );
    }

    void StopScroll()
    {
        isScrolling = false;
        if (targetMaterial == null) { return; }

        if (routine != null)
        {
            StopCoroutine(routine);
        }
        ResetTexture();
    }

    void ResetTexture()
    {
        targetMaterial.SetTextureScale("_MainTex", textureScale);
        targetMaterial.SetTextureOffset("_MainTex", Vector2.zero);
    }


    IEnumerator RoutineBuyCoin()
    {
        targetMaterial.SetTextureScale("_MainTex", textureScale);
        targetMaterial.SetTextureOffset("_MainTex", Vector2.zero);

        while (this.isScrolling)
        {
            // Repeat wraps into [0, 1): at time 12.5 with speed -0.1 the offset is 0.75.
            var x = Mathf.Repeat(Time.time * scrollSpeedX, 1f);
            var y = Mathf.Repeat(Time.time * scrollSpeedY, 1f);

            scrollValue.Set(x, y);
            targetMaterial.SetTextureOffset("_MainTex", scrollValue);
            yield return null;
        }
    }
}

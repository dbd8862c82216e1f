/*
 * Scrolls a RawImage's texture by moving its UV rectangle each frame; Start caches the image
 * Update uses.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RawImage))]
public class UIUVScroll : MonoBehaviour
{
  
		[Header("--１フレームのスクロール量")]
		[SerializeField] Vector2 m_ScroolSpeed;

		public RawImage ScrollImage { get; private set; }


		void Start()
		{
				ScrollImage = GetComponent<RawImage>();
		}

		void Update()
		{
				if (!enabled) return;

				// The offset moves by m_ScroolSpeed each frame, not per second, and Repeat wraps
				// it into 0..1, so 0.95 plus 0.1 becomes 0.05.
				ScrollImage.uvRect = new Rect(
										Mathf.Repeat(ScrollImage.uvRect.x + m_ScroolSpeed.x, 1f),
										Mathf.Repeat(ScrollImage.uvRect.y + m_ScroolSpeed.y, 1f),
										ScrollImage.uvRect.width,
										ScrollImage.uvRect.height
								);
		}
}

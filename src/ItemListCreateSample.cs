/*
 * On start, passes a count of 500, an item template and a callback that writes each index into the
 * item's Text to an ItemListCreator.
 */
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// アイテムリスト生成サンプル.
/// </summary>
public class ItemListCreateSample : MonoBehaviour
{
    int ThresholdGameObject = 500;
    
    [SerializeField]
    private RectTransform m_Item;

    [SerializeField]
    private ItemListCreator m_ItemListCreator;

   void Start()
    {
        // 初期化処理
        m_ItemListCreator.Init(ThresholdGameObject, m_Item, (index, gameObject) =>
        {
            // Each object handed to this callback must carry a Text component, or GetComponent
            // returns null and setting text throws.
            gameObject.GetComponent<Text>().text = index.ToString();
        }, null, true);
        
    }
    
}

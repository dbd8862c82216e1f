/*
 * Copies a serialized sorting layer name and order onto every Renderer on this GameObject. The
 * property setters do the copying, and Awake and OnValidate feed the stored fields back through
 * them so that both runtime start-up and Inspector edits take effect.
 */
using UnityEngine;

/// <summary>
/// Sprite Renderer用にSortingLayerのセッティングをするコンポーネント
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(Renderer))]
public class SortingLayer : MonoBehaviour {

    [SerializeField, LayerName]
    string layerName = "Default";

    [SerializeField]
    int orderInLayer = 0;

    //レイヤー名
    public string LayerName
    {
        get
        {
            return layerName;
        }
        set
        {
            layerName = value;
            // Every Renderer on the object is updated, not just the first one, so they all share
            // one layer.
            foreach (Renderer r in GetComponents<Renderer>())
            {
                r.sortingLayerName = layerName;
            }
        }
    }

    //レイヤー内の順番
    public int OrderInLayer
    {
        get
        {
            return orderInLayer;
        }
        set
        {
            orderInLayer = value;
            foreach (Renderer r in GetComponents<Renderer>())
            {
                r.sortingOrder = orderInLayer;
            }
        }
    }

    Renderer _renderer;

    void Awake()
    {
        // Assigning each field to its own property is what applies it, because only the setters
        // touch the renderers.
        LayerName = layerName;
        OrderInLayer = orderInLayer;
    }

    void OnValidate()
    {
        LayerName = layerName;
        OrderInLayer = orderInLayer;
    }

}

/// <summary>
/// このアトリビュート持ったフィールドはInspectorにPopupを表示する
/// 使用方法： [LayerName] public string layerName;
/// </summary>
internal class LayerNameAttribute : PropertyAttribute { }

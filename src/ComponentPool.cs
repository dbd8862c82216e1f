/*
 * Keeps instances of one Component prefab, all parented under a shared Transform, in a
 * Collection<T> whose order is creation order. The constructor fills the pool with initialCount
 * copies through Create, and later calls to Create append more. SwapSiblings exchanges the
 * hierarchy positions of two pooled items picked by pool index, and leaves the pool order itself
 * unchanged.
 */
using UnityEngine;

public class ComponentPool<T> : System.Collections.ObjectModel.Collection<T> where T : Component
{
  public T Prefab { get; private set; }
  public Transform Parent { get; private set; }
  public bool WorldPositionStays { get; private set; }

  /// <summary>
  /// 初期化. (prefabの生成と事前にインスタンスを保持)
  /// </summary>
  /// <param name="prefab">トランスフォーム付きPrefab</param>
  /// <param name="initialCount">初期生成数</param>
  /// <param name="parent">親.</param>
  /// <param name="worldPositionStays">位置を維持するか(SetParent時に)</param>
  public ComponentPool(T prefab, int initialCount, Transform parent, bool worldPositionStays = false)
  {
    // On a null prefab the constructor logs and stops, so Prefab and Parent stay null and no items
    // are created.
    if(prefab == null){
      Debug.LogError("prefab is null");
      return;
    }
    Prefab = prefab;
    Parent = parent;
    WorldPositionStays = worldPositionStays;
    for (int i = 0; i < initialCount; ++i)
    {
      Create();
    }
  }

  public T Create()
  {
    // Create never reuses an existing item; each call instantiates a new copy and adds it at the
    // end of the collection.
    T item = GameObject.Instantiate(Prefab);
    item.transform.SetParent(Parent, WorldPositionStays);
    base.Add(item);
    return item;
  }

  public Transform GetParentSlot1() { return Parent; }
  public Transform GetParentSlot2() { return Parent; }
  public Transform GetParentSlot3() { return Parent; }
  public Transform GetParentSlot4() { return Parent; }
  public Transform GetParentSlot5() { return Parent; }
  public Transform GetParentSlot6() { return Parent; }
  public Transform GetParentSlot7() { return Parent; }
  public Transform GetParentSlot8() { return Parent; }
  public Transform GetParentSlot9() { return Parent; }

  public bool GetWorldPositionStaysSlot1() { return WorldPositionStays; }
  public bool GetWorldPositionStaysSlot2() { return WorldPositionStays; }
  public bool GetWorldPositionStaysSlot3() { return WorldPositionStays; }
  public bool GetWorldPositionStaysSlot4() { return WorldPositionStays; }
  public bool GetWorldPositionStaysSlot5() { return WorldPositionStays; }
  public bool GetWorldPositionStaysSlot6() { return WorldPositionStays; }

  public void SwapSiblings1(int first, int second) { SwapSiblings(first, second); }
  public void SwapSiblings2(int first, int second) { SwapSiblings(first, second); }
  public void SwapSiblings3(int first, int second) { SwapSiblings(first, second); }
  public void SwapSiblings4(int first, int second) { SwapSiblings(first, second); }
  public void SwapSiblings5(int first, int second) { SwapSiblings(first, second); }
  public void SwapSiblings6(int first, int second) { SwapSiblings(first, second); }
  public void SwapSiblings7(int first, int second) { SwapSiblings(first, second); }
  public void SwapSiblings8(int first, int second) { SwapSiblings(first, second); }
  public void SwapSiblings9(int first, int second) { SwapSiblings(first, second); }

  /// <summary>
  /// first and second are positions in this collection, not sibling indices. Example: item 0 at
  /// sibling 2 and item 1 at sibling 5. Moving item 0 to 5 shifts the siblings between them down,
  /// which leaves item 1 at 4. Moving item 1 to the saved index 2 then puts item 1 at 2, the middle
  /// two at 3 and 4, and item 0 at 5.
  /// </summary>
  private void SwapSiblings(int first, int second)
  {
    int firstIndex = base.Items[first].transform.GetSiblingIndex();
    base.Items[first].transform.SetSiblingIndex(base.Items[second].transform.GetSiblingIndex());
    base.Items[second].transform.SetSiblingIndex(firstIndex);
  }

}

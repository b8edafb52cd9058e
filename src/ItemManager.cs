/*
 * Unity component that builds an ItemBaseValue in Awake and exposes itself through the static
 * mInstance until destroyed.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    public static ItemManager mInstance;
    #region Item Property
    public ItemBaseValue mItemBaseValue;
    #endregion

    #region MonoBehaviour Functions
    private void Awake()
    {
        mItemBaseValue = new ItemBaseValue();
        // Set in Awake, so other scripts' Start can use it; with several instances, the last to
        // wake wins.
        ItemManager.mInstance = this;
    }

    private void OnDestroy()
    {
        ItemManager.mInstance = null;
    }

    void Start()
    {

    }

    void Update()
    {

    }
    #endregion
}

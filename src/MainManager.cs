/*
 * Acts as a persistent root object that hosts shared manager components and runs coroutines on
 * their behalf. The request methods all start GameDataHub.WaitForSession with the given
 * ActivationHost and callback, so those coroutines belong to this component rather than to the
 * caller. Awake sets things up only once, when this object becomes the first registered instance.
 * It then keeps the object across scene loads and attaches any InputManager, ResourceManager,
 * NativeAttachManager or LocalPushManager that is missing.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

//----------------------------------------------------------
/** 主框架类
 */
//----------------------------------------------------------
public class MainManager : SingletonMonoBehaviour<MainManager>
{
    /// <summary>
    /// Unity creates MonoBehaviours itself, so this constructor does no setup; initialisation
    /// belongs in Awake.
    /// </summary>
    public MainManager()
    {
    }

    /** 执行协同的方法  */
    public void StartRequestCoroutine9(ActivationHost list, Action callback)
    {
        // Every StartRequestCoroutine variant and DataSaveCallback has this same body, so they can
        // be used interchangeably. The coroutine stops if this component's GameObject is destroyed
        // or deactivated.
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }

    /** 执行协同的方法  */
    public void DataSaveCallback(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }

    /** 执行协同的方法  */
    public void StartRequestCoroutine4(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }
    /** 执行协同的方法  */
    public void StartRequestCoroutine15(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }
    /** 执行协同的方法  */
    public void StartRequestCoroutine16(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }
    /** 执行协同的方法  */
    public void StartRequestCoroutine11(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }
    /** 执行协同的方法  */
    public void StartRequestCoroutine10(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }
    /** 执行协同的方法  */
    public void StartRequestCoroutine1(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }

    /** 执行协同的方法  */
    public void StartRequestCoroutine7(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }

    /** 执行协同的方法  */
    public void StartRequestCoroutine13(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }


    /** 执行协同的方法  */
    public void StartRequestCoroutine8(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }
    /** 执行协同的方法  */
    public void StartRequestCoroutine3(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }

    /** 执行协同的方法  */
    public void StartRequestCoroutine12(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }

    /** 执行协同的方法  */
    public void StartRequestCoroutine2(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }

    /** 执行协同的方法  */
    public void StartRequestCoroutine5(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }

    /** 执行协同的方法  */
    public void StartRequestCoroutine17(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }

    /** 执行协同的方法  */
    public void StartRequestCoroutine6(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }

    /** 执行协同的方法  */
    public void StartRequestCoroutine14(ActivationHost list, Action callback)
    {
        StartCoroutine(GameDataHub.WaitForSession(list, callback));
    }

    void Awake()
    {
        // This records whether an instance was already registered before base.Awake runs, because
        // base.Awake may change HasInstance.
        bool needDestroy = SingletonMonoBehaviour<MainManager>.HasInstance;

        base.Awake();
        // The setup runs only when there was no instance before base.Awake and there is one after
        // it, meaning this object became the singleton. If another instance already existed, the
        // block is skipped.
        if (needDestroy == false && SingletonMonoBehaviour<MainManager>.HasInstance == true)
        {
            // Keeping this object alive across scene loads also keeps the components added below
            // and any coroutines started by the methods above.
            DontDestroyOnLoad(this);
            Debug.logger.logEnabled = true;

            // This is set through the static property before the InputManager component is added.
            InputManager.MultiTouchEnabled = false;

            //InputManager
            if (false == SingletonMonoBehaviour<InputManager>.HasInstance)
            {
                // Each manager is added only if no instance of it exists yet, so a manager created
                // elsewhere is not duplicated on this object.
                gameObject.AddComponent<InputManager>();
            }
            //ResourceManager
            if (false == SingletonMonoBehaviour<ResourceManager>.HasInstance)
            {
                gameObject.AddComponent<ResourceManager>();
            }
            //NativeAttachManager
            if (false == SingletonMonoBehaviour<NativeAttachManager>.HasInstance)
            {
                gameObject.AddComponent<NativeAttachManager>();
            }

            //LocalPushManager
            if (false == SingletonMonoBehaviour<LocalPushManager>.HasInstance)
            {
                gameObject.AddComponent<LocalPushManager>();
            }

        }
    }
}

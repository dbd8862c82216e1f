/*
 * Declares an empty component class that adds nothing to its SingletonMonoBehaviour base.
 */
using UnityEngine;

public class CriObjectSingleton : SingletonMonoBehaviour<CriObjectSingleton>
{
}

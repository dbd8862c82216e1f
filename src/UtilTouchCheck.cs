/*
 * Declares a UI Graphic subclass that adds no members of its own.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UtilTouchCheck : Graphic
{
}

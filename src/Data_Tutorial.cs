/*
 * An empty Unity component class with no fields or behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class Data_Tutorial : MonoBehaviour {}

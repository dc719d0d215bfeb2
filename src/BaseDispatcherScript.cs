/*
 * An empty abstract MonoBehaviour base class with no members or behavior.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;


public abstract class BaseDispatcherScript : MonoBehaviour
{
}

/*
 * An empty abstract MonoBehaviour base class with no members or behavior.
 */
using System;
using UnityEngine;
using Object = System.Object;

namespace PELNOVAN.GeneratedParameterManipulation
{
    public abstract class BaseReceiverScript : MonoBehaviour
    {
    }
}

/*
 * Declares an attribute type with no members, arguments or usage restrictions.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;

namespace PELNOVAN.GeneratedParameterManipulation
{
    public class NVClickableBoolAttribute : Attribute
    {
    }
}

/*
 * Declares the contracts for items in an infinite scrolling list. IPopable items carry their
 * RectTransform, first and last flags and a settable index. IIndexed sources expose the current
 * index, the starting index and the minimum element size.
 */
using System;
using Common.Component.InfiniteRxScrollList.Scripts.Setters;
using Common.Component.InfiniteRxScrollList.Scripts.Streams;
using UniRx;
using UnityEngine;

namespace Common.Component.InfiniteRxScrollList.Scripts.Entities
{
    public interface IPopable
    {
        RectTransform RectTransform { get; }
        bool          IsLast { get; }
        bool          IsFirst { get; }
        int           Index { get; set; }
    }

    public interface IIndexed
    {
        int   Index            { get; set; }
        int   InitialStartIndex { get; }
        float MinElementSize   { get; }
    }
}

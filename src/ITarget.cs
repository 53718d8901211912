/*
 * Contract for targets exposing a transform and accepting an activation callback.
 */
using UnityEngine;
using System;

public interface ITarget
{
    void SetActivateCallback(Action<ITarget> callback);
    Transform GetTransform();
}

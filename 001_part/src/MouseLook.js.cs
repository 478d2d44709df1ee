using System;

/// <summary>
/// Values are explicit because serialized fields store the number, so renumbering changes saved
/// settings.
/// </summary>
[Serializable]
public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }

[Serializable]
public enum ConstraintAxis
{
    X = 0,
    Y = 1,
    Z = 2,
}

using System;

/// <summary>
/// One slice of the wheel: its weight in percent, the tickets it gives and the wheel's stop angle.
/// </summary>
[Serializable]
public class TicketsPositions
{
    public float perc;
    public int value;
    public float rotationZ;

    public float GetRotationZ()
    {
        return rotationZ;
    }
}

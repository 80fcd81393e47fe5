/// <summary>
/// Headlight beam states, whose explicit values rank them as off, low and high.
/// </summary>
public enum BeamState
{
    TurnOff = 0,
    LowBeam = 1,
    HighBeam = 2
}

/// <summary>
/// One recorded frame of a ghost: game time, position and the raw z component of the rotation.
/// </summary>
public class GhostFrame
{
    public float FrameTime;
    public float FramePositionX;
    public float FramePositionY;
    public float FrameRotationZ;
}

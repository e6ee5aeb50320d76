// GameScene as the engine would load it: its objects, their components and how their fields point.
using System;

public static class GameSceneLayout
{
    public static void Build()
    {
        throw new NotImplementedException();
    }
}

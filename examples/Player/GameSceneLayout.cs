// GameScene as the engine would load it: its objects, their components and how their fields point.
using UnityEngine;
using static Layout;

public static class GameSceneLayout
{
    public static void Build()
    {
        GameObject managerObject = Obj("GameManager");
        GameObject players = Obj("Players");
        GameObject hud = Obj("HUD");
        GameObject tapToStart = Text("TapToStart", hud, "touch to start").gameObject;
        GameObject paused = Text("Paused", hud, "paused - touch to resume").gameObject;
        GameObject gameOver = Text("GameOver", hud, "game over").gameObject;
        paused.SetActive(false);
        gameOver.SetActive(false);

        GameManager manager = managerObject.AddComponent<GameManager>();
        manager.PlayersContainer = players;
        manager.TapToStartContainer = tapToStart;
        manager.PauseContainer = paused;
        manager.GameOverContainer = gameOver;
        manager.ScoreLabel = Text("ScoreLabel", hud, "0");
        manager.DiamondsLabel = Text("DiamondsLabel", hud, "0");

        // The tower: walls of obstacles on both sides, their inner faces at x = -2.5 and 2.5, so a
        // rope thrown up and to either side from the middle hits one. Obstacle1 moves.
        // The lowest pair reaches far down, for a player who lets go and falls.
        GameObject tower = Obj("Tower");
        for (int i = 0; i < 6; i++)
        {
            bool left = i % 2 == 0;
            Vector3 position = new Vector3(left ? -3.5f : 3.5f, i < 2 ? -13f : (i / 2) * 4f, 0f);
            GameObject obstacle = Box(tower, "Obstacle" + (i + 1), "Obstacles", position, new Vector2(2f, i < 2 ? 30f : 4f), false);
            if (i == 0)
            {
                obstacle.tag = "MovingObject";
                obstacle.AddComponent<MovingObstacle>();
            }
        }

        Box(tower, "Diamond", "Diamonds", new Vector3(0f, 3f, 0f), new Vector2(0.5f, 0.5f), true).AddComponent<DiamondController>();
        Box(tower, "ScoreLane", "Score", new Vector3(0f, 2f, 0f), new Vector2(5f, 0.2f), true).AddComponent<ScoreController>().Score = 1;
        Box(tower, "ScoreLane2", "Score", new Vector3(0f, 4f, 0f), new Vector2(5f, 0.2f), true).AddComponent<ScoreController>().Score = 2;
        Box(tower, "Segment", "Segment", new Vector3(0f, 5f, 0f), new Vector2(5f, 0.2f), true).AddComponent<SegmentController>();
        Box(tower, "CheckPoint", "CheckPoint", new Vector3(0f, 5f, 0f), new Vector2(5f, 0.2f), true);
        Box(tower, "Diamond2", "Diamonds", new Vector3(0f, 6f, 0f), new Vector2(0.5f, 0.5f), true).AddComponent<DiamondController>();

        GameObject highScore = Obj("HighScore", tower, 0f, 7f);
        GameObject lane = Box(highScore, "HighScoreLane", "HighScoreLane", Vector3.zero, new Vector2(5f, 0.2f), true);
        HighScoreController highScoreController = highScore.AddComponent<HighScoreController>();
        highScoreController.BreakAnimator = highScore.AddComponent<Animator>();
        highScoreController.Lane = lane;
    }

    static GameObject Box(GameObject parent, string name, string layer, Vector3 localPosition, Vector2 size, bool isTrigger)
    {
        GameObject obj = Obj(name, parent, localPosition.x, localPosition.y);
        obj.layer = LayerMask.NameToLayer(layer);
        BoxCollider2D collider = obj.AddComponent<BoxCollider2D>();
        collider.size = size;
        collider.isTrigger = isTrigger;
        return obj;
    }
}

/// <summary>
/// Moves an obstacle from side to side (the tower's moving parts).
/// </summary>
public class MovingObstacle : MonoBehaviour
{
    public float Amplitude = 0.3f;
    public float Speed = 2f;

    private Vector3 start;

    void Start()
    {
        start = transform.localPosition;
    }

    // Moved in the physics step, as the rope's end follows it there.
    void FixedUpdate()
    {
        transform.localPosition = start + new Vector3(Mathf.Sin(Time.time * Speed) * Amplitude, 0f, 0f);
    }
}

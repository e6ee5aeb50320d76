/*
 * Drives a rope-swinging player character, either from live touch input or by replaying a recorded
 * ghost. A touch down casts a ray diagonally toward the current side, attaches the rope through
 * PhysicsRotate and LineController, and flips the side for the next touch; a touch up releases
 * both. Obstacle collisions kill the player, and triggers handle diamonds, score, segments,
 * checkpoints and high-score lanes. A ghost ignores input; instead it interpolates between
 * recorded frames by game time and replays recorded touch times, alternating between down and up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class PlayerController : MonoBehaviour
{
    private Controller _inputController;
    public ClientInfo clientInfo;
    
    public LineRendererController LineController;    //character with rope    
    public PhysicsRotateAround PhysicsRotate;    //character with rope
    public HingeJoint2D[] ConnectedElements;     //character with hinge joints
    public GameObject LeftArm;
    public GameObject RightArm;

    public GameObject GhostConnectedElementsContainer;
    public GameObject GhostScoreContainer;
    public TextMesh GhostText;
    public GameObject BodyContainer;
    public ParticleSystem Particles;
    public bool IsDead = false;        //Value: false
    public GameObject EyesContainer;
    public GameObject BodyContainerToFlip; //Changes facing direction

    //For All Animations
    public int CharacterID = 0;
    public int PlayerIndex = 0;        //For Local MultiPlayer Value 0/1 - for the single mode is always 0
    public int HighestScoreReached = 0;
    public bool DirectionIsLeft = true;    //Value: true
    public bool IsGhost = false;
    private bool isGhostFinished = false;
    private bool isStartInput = true;
    private List<GhostFrame> ghostData = null;
    private List<float> ghostInputData = null;
    private int currentFrameIndex = 0;
    private GhostFrame currentFrame = null;
    private GhostFrame nextFrame = null;
    private float frameTimer = 0;
    private int currentGhostInputIndex = 0;

    /// <summary>
    /// Found lazily by a scene search and cached; Init never sets it, so with several players it
    /// refers to whichever one the search returns.
    /// </summary>
    private static PlayerController instance = null;
    public static PlayerController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<PlayerController>();
            }
            return instance;
        }
    }


    /// <summary>
    /// A negative connectedPlayerIndex leaves PlayerIndex and clientInfo untouched and binds no
    /// input here.
    /// </summary>
    public void Init(CharacterInfo charInfo, int ind, int connectedPlayerIndex)
    {
        this.CharacterID = ind;

        // A connected phone drives this player: its input and its ClientInfo.
        if (connectedPlayerIndex >= 0)
        {
            this.PlayerIndex = connectedPlayerIndex;
            this.clientInfo = SharedManager.Instance.CurrentServer.Clients[connectedPlayerIndex];
            BindInputController(SharedManager.Instance.CurrentServer.GetController(connectedPlayerIndex));
        }
    }

    //Bind the Single Touch input and delegates
    public void BindInputController(Controller inputController)
    {
        // A ghost never stores a controller, which is why UnbindInputController skips ghosts too.
        if (!IsGhost)
        {
            this._inputController = inputController;

            _inputController.onInputDown += TouchDown;
            _inputController.onInputUp += TouchUp;
            _inputController.onControllerDisconnected += Dead;
        }
    }
    /// <summary>
    /// For a non-ghost this needs BindInputController to have run first, or _inputController is
    /// null.
    /// </summary>
    void UnbindInputController()
    {
        if (!IsGhost)
        {
            _inputController.onInputDown -= TouchDown;
            _inputController.onInputUp -= TouchUp;
            _inputController.onControllerDisconnected -= Dead;
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (this.IsDead)
            return;

        // Obstacle hits are ignored entirely while GameManager.IsImmortal is set.
        if (coll.gameObject.layer == LayerMask.NameToLayer("Obstacles")
            && !GameManager.IsImmortal)
        {
            // Ghosts and multiplayer players only die here, and in multiplayer Dead ends the game
            // once nobody is alive. A single player also calls GameOver directly.
            if (IsGhost || GameManager.CurrentGameMode == GameMode.GameMode_MultiPlayer)
            {
                TouchUp();
                Dead();
            }
            else
            {
                TouchUp();
                Dead();

                GameManager.Instance.GameOver();
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Ghosts collect nothing and trigger no game events.
        if (this.IsDead || IsGhost)
            return;

        if (other.gameObject.layer == LayerMask.NameToLayer("Diamonds"))
        {
            DiamondController Diamond = other.GetComponent<DiamondController>();
            Diamond.Collect(GameManager.Instance.GetCurrentDiamondValue);
            AudioManager.Instance.PlayOneShoot("diamond_collect");
            AchievementsManager.Instance.HandleIncreaseDiamonds();
        }
        else if (other.gameObject.layer == LayerMask.NameToLayer("Score"))
        {
            ScoreController score = other.gameObject.GetComponent<ScoreController>();
            // Only a higher score updates the record and the connected client's userDataInt;
            // score.Collect runs in every case.
            if (score.GetScore > this.HighestScoreReached)
            {
                this.HighestScoreReached = score.GetScore;

                if (clientInfo != null)
                    clientInfo.userDataInt = this.HighestScoreReached;
            }
            score.Collect();
        }
        else if (other.gameObject.layer == LayerMask.NameToLayer("Segment"))
        {
            GameManager.Instance.SegmentPassed(null);
            other.gameObject.GetComponent<SegmentController>().Pass();
        }
        else if (other.gameObject.layer == LayerMask.NameToLayer("CheckPoint"))
        {
            // The saved checkpoint only moves upward, so passing a lower checkpoint later does not
            // replace it.
            if (other.gameObject.transform.position.y > GameManager.Instance.LastCheckPointPosition.y)
            {
                GameManager.Instance.LastCheckPointPosition = other.gameObject.transform.position;
            }
        }
        else if (other.gameObject.layer == LayerMask.NameToLayer("HighScoreLane"))
        {
            other.gameObject.transform.parent.GetComponent<HighScoreController>().PlayBreakAnimation();
        }
    }

    //------------////---TOUCH CONTROL---//////-------------
    public void TouchDown()
    {
        // Ghost touches bypass this method; updateGhost calls touchDownAction directly.
        if (IsGhost)
            return;

        if (!ScenesManager.IsWhileChangingScene && GameManager.Instance.IsInputEnabled)
        {
            if (!GameManager.Instance.IsGameStarted && !GameManager.Instance.IsGameFinished)
            {
                // In multiplayer, a touch never starts the game.
                if (GameManager.CurrentGameMode != GameMode.GameMode_MultiPlayer)
                    GameManager.Instance.StartGame();
            }
        }

        // The rope is thrown only after the game has started, and when GameManager.RecordGhost is
        // set the touch is also recorded.
        if (GameManager.Instance.IsGameStarted)
        {
            touchDownAction();

            if (GameManager.RecordGhost)
                GameManager.Instance.StartRecordInput();
        }
    }
    void touchDownAction()
    {
        if (this.IsDead)
            return;

        // Direction is -1 for left and +1 for right; it both mirrors the body and steers the
        // raycast.
        float Direction = this.DirectionIsLeft ? -1 : 1;

        if (BodyContainerToFlip != null)
            BodyContainerToFlip.transform.localScale = new Vector3(Direction * -1, 1, 1);

        // The ray goes diagonally upward toward the current side, e.g. (-1, 0.65) for left,
        // reaches up to 100 units, and hits only the Obstacles layer. With no hit, no rope is
        // thrown, but the side still flips below.
        RaycastHit2D Hit = Physics2D.Raycast(Position2D, new Vector2(Direction, 0.65f), 100, (1 << LayerMask.NameToLayer("Obstacles")));
        if (Hit.collider != null)
        {
            GameObject attachedObject = null;
            // Objects tagged MovingObject are passed on so the rope end follows them.
            if (Hit.collider.tag == "MovingObject")
                attachedObject = Hit.collider.gameObject;

            Vector3 destPosition = new Vector3(Hit.point.x, Hit.point.y, 0f);
            PhysicsRotate.ThrowRope(destPosition, DirectionIsLeft ? AttacheType.LEFT : AttacheType.RIGHT, DirectionIsLeft, attachedObject);
            LineController.ShowRope(destPosition, DirectionIsLeft, false, attachedObject);
            LineController.Particles.Play();
            // The sound index is capped at 4, so CharacterID 7 plays "throw_04".
            AudioManager.Instance.PlayOneShoot((string.Format("throw_" + (Mathf.Min(CharacterID, 4)).ToString("D2"))));
        }

        //character pissed off!
        iTween.MoveTo(EyesContainer, iTween.Hash("islocal", true, "position", new Vector3(0.2f * (DirectionIsLeft ? -1 : 1), 0.15f, 0f), "time", 0.5f));

        // The side flips whether or not a rope attached, so successive touches alternate left and
        // right.
        DirectionIsLeft = !DirectionIsLeft;
    }
    public void UpdateDirectionIndicator()
    {
    }

    public Rigidbody2D RigidBody
    {
        get
        {
            return this.PhysicsRotate.playerRigidBody2D;
        }
    }

    public Vector2 Position2D
    {
        get
        {
            return new Vector2(this.transform.position.x, this.transform.position.y);
        }
    }

    public Vector2 Position3D
    {
        get
        {
            return (Vector2)this.transform.position;
        }
    }

    public float RotationZ
    {
        get
        {
            return this.transform.localRotation.z;
        }
    }

    public void TouchUp()
    {
        if (IsGhost)
            return;

        // Releases the rope and hides the line even when no rope was thrown.
        touchUpAction();
        if (GameManager.RecordGhost)
            GameManager.Instance.FinishRecordInput();
    }
    void touchUpAction()
    {
        //rope with character
        PhysicsRotate.ReleaseRope();
        LineController.HideRope();

        iTween.MoveTo(EyesContainer, iTween.Hash("islocal", true, "position", new Vector3(0f, 0f, 0f), "time", 0.5f));
        UpdateDirectionIndicator();
    }

    public void Dead()
    {
        this.IsDead = true;
        this.BodyContainer.SetActive(false);
        this.Particles.Play();

        // The cap of 1 means every CharacterID above 0 plays "death_01".
        AudioManager.Instance.PlayOneShoot((string.Format("death_" + (Mathf.Min(CharacterID, 1)).ToString("D2"))));

        if (IsGhost)
        {
            GhostConnectedElementsContainer.SetActive(false);
        }
        else
        {
            // A live player is frozen in place and its hinge joints are disabled, while a ghost
            // just hides its connected elements.
            PhysicsRotate.playerRigidBody2D.constraints = PhysicsRotate.playerRigidBody2D.constraints | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezePositionX;

            for (int i = 0; i < ConnectedElements.Length; i++)
            {
                ConnectedElements[i].enabled = false;
            }
        }

        UnbindInputController();

        if (GameManager.CurrentGameMode == GameMode.GameMode_MultiPlayer)
        {
            bool anyPlayerAlive = false;

            // The multiplayer game ends only when every entry in GetPlayers is dead, including
            // this player, which was just marked dead.
            for (int i = 0; i < GameManager.Instance.GetPlayers.Length; i++)
            {
                if (!GameManager.Instance.GetPlayers[i].Controller.IsDead)
                {
                    anyPlayerAlive = true;
                    break;
                }

            }

            if (!anyPlayerAlive)
                GameManager.Instance.GameOver();
        }
    }

    void Update()
    {
        if (IsGhost)
            updateGhost();
    }

    /// <summary>
    /// If both lists are null, the ghost is finished at once; otherwise the first two frames are
    /// loaded, which needs ghostData to be non-null.
    /// </summary>
    public void SetupGhost(int characterID, List<GhostFrame> ghostData, List<float> ghostInputData)
    {
        this.IsGhost = true;
        this.isGhostFinished = false;
        this.isStartInput = true;
        this.currentFrameIndex = 0;
        this.currentGhostInputIndex = 0;
        this.ghostData = ghostData;
        this.ghostInputData = ghostInputData;
        if (this.ghostData == null && this.ghostInputData == null)
        {
            this.isGhostFinished = true;
        }
        else
        {
            setupFrames(currentFrameIndex);
        }
    }

    /// <summary>
    /// Reading past the end finishes the replay: the rope is released, the ghost dies if it is
    /// still alive, and frame 0 is returned so callers still get a frame.
    /// </summary>
    GhostFrame getFrame(int index)
    {
        if (index >= ghostData.Count)
        {
            this.isGhostFinished = true;
            touchUpAction();
            if (!IsDead)
                Dead();
            return ghostData[0];
        }
        return ghostData[index];
    }

    void setupFrames(int index)
    {
        currentFrame = getFrame(index);
        nextFrame = getFrame(index + 1);
    }

    void updateGhost()
    {
        if (GameManager.Instance.IsGameStarted && !isGhostFinished)
        {
            // At most one frame is advanced per Update, even if game time has passed several
            // recorded frames.
            if (GameManager.Instance.GetGameTime > nextFrame.FrameTime)
            {
                setupFrames(++currentFrameIndex);
            }

            if (!isGhostFinished)
            {
                // part is the fraction of the way from the current frame to the next. Example:
                // with frames at 1.0 and 1.5 and game time 1.2, range is 0.5, val is 0.5 - 0.3 =
                // 0.2, and part is 0.4.
                float range = (nextFrame.FrameTime - currentFrame.FrameTime);
                float val = range - (nextFrame.FrameTime - GameManager.Instance.GetGameTime);
                float part = val / range;

                this.transform.position = Vector3.Lerp(new Vector3(currentFrame.FramePositionX, currentFrame.FramePositionY, this.transform.position.z), new Vector3(nextFrame.FramePositionX, nextFrame.FramePositionY, this.transform.position.z), part);
                // Only the z component comes from the recording; x, y and w are kept from the
                // current rotation.
                this.transform.localRotation = Quaternion.Lerp(new Quaternion(this.transform.localRotation.x, this.transform.localRotation.y, currentFrame.FrameRotationZ, this.transform.localRotation.w),
                                                               new Quaternion(this.transform.localRotation.x, this.transform.localRotation.y, nextFrame.FrameRotationZ, this.transform.localRotation.w), part);
            }

            // Recorded times alternate down and up, starting with down. Each one fires once, when
            // game time reaches it, with at most one per Update, and input replay stops once the
            // ghost is dead.
            if (!IsDead && currentGhostInputIndex < ghostInputData.Count && GameManager.Instance.GetGameTime >= ghostInputData[currentGhostInputIndex])
            {
                if (isStartInput)
                {
                    touchDownAction();
                }
                else
                {
                    touchUpAction();
                }

                isStartInput = !isStartInput;
                ++currentGhostInputIndex;
            }
        }
    }
}

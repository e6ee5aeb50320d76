// The character prefabs as the engine would hold them: the game character that climbs in GameScene
// and the character the menus show. Made once, out of the scene, for SharedManager to Instantiate.
using UnityEngine;
using static Layout;

public static class CharacterPrefabs
{
    static CharacterBase player;
    static CharacterBase ui;

    /// <summary>
    /// The climber: CharacterBase and PlayerController on the root (the body that swings), the rope
    /// with its hand anchors, the body parts, particles, hinge joints and the ghost's parts.
    /// </summary>
    public static CharacterBase Player
    {
        get
        {
            if (player == null)
            {
                player = BuildPlayer();
            }

            return player;
        }
    }

    /// <summary>
    /// The character in the menus: CharacterBase with CharacterControllerUI, its rope line and its
    /// name label.
    /// </summary>
    public static CharacterBase UI
    {
        get
        {
            if (ui == null)
            {
                ui = BuildUI();
            }

            return ui;
        }
    }

    static CharacterBase BuildPlayer()
    {
        GameObject root = EngineHost.CreatePrefab("Character");

        // Children first, then components (a prefab's parts must belong to it before they get any).
        GameObject rope = Obj("Rope", root);
        GameObject anchorLeft = Obj("AnchorLeft", rope, -0.3f, 0.2f);
        GameObject anchorRight = Obj("AnchorRight", rope, 0.3f, 0.2f);
        GameObject anchorCenter = Obj("AnchorCenter", rope, 0f, 0.3f);
        GameObject ropeParticles = Obj("RopeParticles", rope);
        GameObject body = Obj("Body", root);
        GameObject bodyToFlip = Obj("BodyToFlip", body);
        GameObject leftArm = Obj("LeftArm", bodyToFlip, -0.3f, 0.1f);
        GameObject rightArm = Obj("RightArm", bodyToFlip, 0.3f, 0.1f);
        GameObject eyes = Obj("Eyes", bodyToFlip, 0f, 0.15f);
        GameObject particles = Obj("DeathParticles", root);
        GameObject ghostElements = Obj("GhostElements", root);
        GameObject ghostScore = Obj("GhostScore", root, 0f, 0.8f);
        GameObject ghostText = Obj("GhostText", ghostScore);

        CharacterBase character = root.AddComponent<CharacterBase>();
        character.Animation = root.AddComponent<Animator>();
        Rigidbody2D rigidBody = root.AddComponent<Rigidbody2D>();
        BoxCollider2D collider = root.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(0.6f, 0.8f);

        PhysicsRotateAround physics = root.AddComponent<PhysicsRotateAround>();
        physics.playerRigidBody2D = rigidBody;

        LineRendererController line = rope.AddComponent<LineRendererController>();
        line.Line = rope.AddComponent<LineRenderer>();
        line.AnchorLeft = anchorLeft;
        line.AnchorRight = anchorRight;
        line.AnchorCenter = anchorCenter;
        line.Particles = ropeParticles.AddComponent<ParticleSystem>();

        HingeJoint2D leftJoint = leftArm.AddComponent<HingeJoint2D>();
        leftJoint.connectedBody = rigidBody;
        HingeJoint2D rightJoint = rightArm.AddComponent<HingeJoint2D>();
        rightJoint.connectedBody = rigidBody;

        PlayerController controller = root.AddComponent<PlayerController>();
        controller.LineController = line;
        controller.PhysicsRotate = physics;
        controller.ConnectedElements = new HingeJoint2D[] { leftJoint, rightJoint };
        controller.LeftArm = leftArm;
        controller.RightArm = rightArm;
        controller.BodyContainer = body;
        controller.BodyContainerToFlip = bodyToFlip;
        controller.EyesContainer = eyes;
        controller.Particles = particles.AddComponent<ParticleSystem>();
        controller.GhostConnectedElementsContainer = ghostElements;
        controller.GhostScoreContainer = ghostScore;
        controller.GhostText = ghostText.AddComponent<TextMesh>();
        ghostElements.SetActive(false);
        ghostScore.SetActive(false);

        character.Controller = controller;
        return character;
    }

    static CharacterBase BuildUI()
    {
        GameObject root = EngineHost.CreatePrefab("CharacterUI");
        GameObject lineObject = Obj("Line_UI", root);
        GameObject nameObject = Obj("CharacterName", root, 0f, -0.8f);

        CharacterBase character = root.AddComponent<CharacterBase>();
        character.Animation = root.AddComponent<Animator>();
        character.ControllerUI = root.AddComponent<CharacterControllerUI>();
        character.Line_UI = lineObject.AddComponent<LineRenderer>();

        CharacterNameDisp nameDisp = nameObject.AddComponent<CharacterNameDisp>();
        nameDisp.NameLabel = nameObject.AddComponent<TextMesh>();

        return character;
    }
}

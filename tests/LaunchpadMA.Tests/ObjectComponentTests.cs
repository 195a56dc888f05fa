/*
 * Tests the 2D object scripts one frame at a time: each test builds a GameObject with the stub
 * components the script needs and sends Start, then sets Time.deltaTime, sends Update and checks
 * transforms, sprites and velocities. Covered are fading in, a box that grows under the player,
 * boxes that travel between bounds carrying riders, the player's moves, and loaders that grow or
 * shrink and hand their direction on.
 */
using Assets.Models.Objects;
using Assets.Models.Objects.Types._2D;
using Assets.Models.Objects.Types._3D;
using UnityEngine;
using Xunit;

public class ObjectComponentTests
{
    static T Create<T>(string name, float x = 0, float y = 0) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        gameObject.AddComponent<SpriteRenderer>();
        var component = gameObject.AddComponent<T>();
        // Fields set after Create are set after Start has already run.
        gameObject.SendMessage("Start");
        return component;
    }

    static void Frame(float deltaTime, params Component[] components)
    {
        Time.deltaTime = deltaTime;
        foreach (var component in components)
            component.gameObject.SendMessage("Update");
    }

    [Fact]
    public void OpacityRisesByAddOpacityPerSecondUpToMaxOpacity()
    {
        var gameObject = new GameObject("Fade");
        gameObject.AddComponent<SpriteRenderer>();
        var fade = gameObject.AddComponent<ObjectOpacityMA>();
        fade.AddOpacity = 0.5f;
        fade.MaxOpacity = 0.8f;
        gameObject.SendMessage("Start");

        // At 0.5 per second, 0.5 s adds 0.25 and a further second adds 0.5, reaching 0.75; the
        // next second would pass 0.8 and is capped there.
        Frame(0.5f, fade);
        Assert.Equal(0.25f, fade.Render.color.a);
        Frame(1f, fade);
        Assert.Equal(0.75f, fade.Render.color.a);
        Frame(1f, fade);
        Assert.Equal(0.8f, fade.Render.color.a);
    }

    [Fact]
    public void ScaleBoxGrowsWhileAPlayerIsOnItAndComesBackAfter()
    {
        var gameObject = new GameObject("Box");
        gameObject.transform.localScale = new Vector3(2, 1, 1);
        gameObject.AddComponent<SpriteRenderer>();
        var box = gameObject.AddComponent<ObjectScaleBoxMA>();
        box.NormalSprite = new Sprite();
        box.ChangeSprite = new Sprite();
        gameObject.SendMessage("Start");
        var player = Create<ObjectPlayerMA>("Player");
        var other = Create<ObjectOpacityMA>("Other");

        // A colliding object without ObjectPlayerMA neither swaps the sprite nor grows the box.
        box.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other.gameObject));
        Frame(1, box);
        Assert.Null(box.Render.sprite);
        Assert.Equal(2f, box.transform.localScale.x);

        box.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(player.gameObject));
        Assert.Same(box.ChangeSprite, box.Render.sprite);
        // With the player on it, one second takes the (2, 1) box to four times its size, (8, 4);
        // the next second stops x at 10, five times the start.
        Frame(1, box);
        Assert.Equal(8f, box.transform.localScale.x);
        Assert.Equal(4f, box.transform.localScale.y);
        Frame(1, box);
        Assert.Equal(10f, box.transform.localScale.x);

        box.gameObject.SendMessage("OnCollisionExit2D", new Collision2D(player.gameObject));
        Assert.Same(box.NormalSprite, box.Render.sprite);
        // After the player leaves, two seconds bring the box back exactly to its starting (2, 1).
        Frame(2, box);
        Assert.Equal(2f, box.transform.localScale.x);
        Assert.Equal(1f, box.transform.localScale.y);
    }

    [Fact]
    public void MoveBoxXWithYMovesBothWaysTurnsAtTheBoundsAndCarriesWhatIsOnIt()
    {
        // The default type moves both axes at once: from (10, 10), x spans 10 to 12 and y spans 10
        // to 11.
        var box = Create<ObjectMoveBoxMA>("MoveBox", 10, 10);
        box.MaxX = 2;
        box.MaxY = 1;
        box.SpeedX = 1;
        box.SpeedY = 1;
        box.NormalSprite = new Sprite();
        box.ChangeSprite = new Sprite();
        var rider = new GameObject("Rider");
        rider.transform.position = new Vector3(10, 11, 0);

        // Touching the rider swaps in ChangeSprite, and from then on each frame's move is applied
        // to the rider too.
        box.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(rider));
        Assert.Same(box.ChangeSprite, box.Render.sprite);
        Frame(1, box);
        Assert.Equal((11f, 11f), (box.transform.position.x, box.transform.position.y));
        Assert.Equal((11f, 12f), (rider.transform.position.x, rider.transform.position.y));
        // y already sat at its top bound of 11, so it turns and goes down to 10 while x reaches
        // 12; the rider follows with (+1, -1).
        Frame(1, box);
        Assert.Equal((12f, 10f), (box.transform.position.x, box.transform.position.y));
        Assert.Equal((12f, 11f), (rider.transform.position.x, rider.transform.position.y));

        box.gameObject.SendMessage("OnCollisionExit2D", new Collision2D(rider));
        Assert.Same(box.NormalSprite, box.Render.sprite);
        // After the rider leaves, both axes turn back at their bounds (x from 12 to 11, y from 10
        // to 11) and the rider stays put.
        Frame(1, box);
        Assert.Equal((11f, 11f), (box.transform.position.x, box.transform.position.y));
        Assert.Equal((12f, 11f), (rider.transform.position.x, rider.transform.position.y));
    }

    [Fact]
    public void MoveBoxBeforeXFinishesXBeforeY()
    {
        var box = Create<ObjectMoveBoxMA>("MoveBox");
        box.Type = ObjectMoveBoxMA.AnimationType.BeforeX;
        box.MaxX = 2;
        box.MaxY = 1;
        box.SpeedX = 1;
        box.SpeedY = 1;

        var path = new System.Collections.Generic.List<(float, float)>();
        for (int i = 0; i < 5; i++)
        {
            Frame(1, box);
            path.Add((box.transform.position.x, box.transform.position.y));
        }

        // BeforeX walks x from 0 to 2 with y held at 0, then moves y once, then walks x back at y
        // 1.
        Assert.Equal(new[] { (1f, 0f), (2f, 0f), (2f, 1f), (1f, 1f), (0f, 1f) }, path);
    }

    [Fact]
    public void PlayerPushesSidewaysJumpsOnlyFromTheGroundAndPushesDownOnlyAfterAJump()
    {
        var gameObject = new GameObject("Player");
        gameObject.AddComponent<SpriteRenderer>();
        gameObject.AddComponent<Rigidbody2D>();
        var player = gameObject.AddComponent<ObjectPlayerMA>();
        gameObject.SendMessage("Start");
        Time.deltaTime = 0.1f;

        // Sideways moves add to the velocity rather than set it: left gives -30 and a following
        // right brings it back to 0, and each sets flipX.
        player.MoveLeft();
        Assert.Equal(-30f, player.Body.velocity.x);
        Assert.True(player.Render.flipX);
        player.MoveRight();
        Assert.Equal(0f, player.Body.velocity.x);
        Assert.False(player.Render.flipX);

        // With no collider under the player, neither the jump nor the push down has any effect.
        player.MoveUp();
        player.MoveDown();
        Assert.Equal(0f, player.Body.velocity.y);

        // A wide collider one unit below counts as ground; it is removed in finally because the
        // scene list is shared by all tests.
        var ground = new GameObject("Ground");
        ground.AddComponent<Collider2D>();
        ground.transform.position = new Vector3(0, -1, 0);
        ground.transform.localScale = new Vector3(10, 1, 1);
        try
        {
            player.MoveUp();
            Assert.Equal(2000f, player.Body.velocity.y, 3);
            // A second jump adds nothing, and only the first push down after a jump takes effect,
            // from 2000 to 1200.
            player.MoveUp();
            Assert.Equal(2000f, player.Body.velocity.y, 3);
            player.MoveDown();
            Assert.Equal(1200f, player.Body.velocity.y, 3);
            player.MoveDown();
            Assert.Equal(1200f, player.Body.velocity.y, 3);
        }
        finally
        {
            GameObject.Scene.Remove(ground);
        }
    }

    [Fact]
    public void LoadingGrowsToMaxScaleRaisesCompleteAndALastLoaderContinuesTheOtherWay()
    {
        // LastLoading is static, so it is cleared here so that an earlier test cannot decide the
        // next loader's direction.
        ObjectLoadingMA.LastLoading = null;
        var gameObject = new GameObject("Loading");
        var up = gameObject.AddComponent<ObjectLoadingMA>();
        up.Type = ObjectLoadingMA.LoadingType.Up;
        up.EnableEvent = true;
        ObjectMA completed = null;
        up.OnCompleteEventMA += ma => completed = ma;
        gameObject.SendMessage("Start");

        Frame(0.5f, up);
        Assert.Equal(0.5f, up.transform.localScale.x);
        Assert.Null(completed);
        Frame(0.5f, up);
        Assert.Equal(1f, up.transform.localScale.x);
        Assert.Same(up, completed);
        Assert.Same(up, ObjectLoadingMA.LastLoading);
        // The expected x angle, 4.5, is written as the scales reached in the two frames, 0.5 and
        // 1, each times 3.
        Assert.Equal(0.5f * 3 + 1f * 3, up.transform.eulerAngles.x);

        var next = new GameObject("Next").AddComponent<ObjectLoadingMA>();
        next.Type = ObjectLoadingMA.LoadingType.Last;
        // A Last loader takes its direction from LastLoading: after an Up it becomes Down,
        // counting down from 1.
        next.gameObject.SendMessage("Start");
        Assert.Equal(ObjectLoadingMA.LoadingType.Down, next.Type);
        next.OnCompleteEventMA += ma => completed = ma;
        Frame(0.25f, next);
        Assert.Equal(0.75f, next.transform.localScale.x);
        Assert.Same(up, completed);
        // A 1 s frame would pass 0 and stops there, raising the event with the new loader.
        Frame(1f, next);
        Assert.Equal(0f, next.transform.localScale.x);
        Assert.Same(next, completed);
        Assert.Same(next, ObjectLoadingMA.LastLoading);
    }
}

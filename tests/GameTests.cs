/*
 * Drives Level through Frame and checks rolling, jumping, the camera, the goal's wandering and the
 * scene load against expected values. The engine's keys, clock and loaded scene are static, so
 * tests build a fresh Level and reset what they read first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the tests share the engine's statics.
public class GameTests
{
    /// <summary>
    /// Compares the two-decimal text, so 7.071 matches 7.07, but a component of -0.001 prints -0.00
    /// and fails against 0.00.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.Equal(expected.ToString(), actual.ToString());

    static Vector3 Velocity(params string[] frames)
    {
        // Clearing keys first means a key still held from an earlier test counts as newly pressed
        // in the first frame.
        Input.SetKeys([]);
        Level level = new();
        foreach (string keys in frames)
        {
            level.Frame(keys);
        }
        return level.rb.velocity;
    }

    [Fact]
    public void ArrowsRollTheBallRelativeToTheCamera()
    {
        // y is zero because Frame's landing step clears vertical velocity while the ball rests.
        Near(new Vector3(0f, 0f, 10f), Velocity("UpArrow"));
        Near(new Vector3(10f, 0f, 0f), Velocity("RightArrow"));
        // 10/√2 ≈ 7.07 on each axis.
        Near(new Vector3(7.07f, 0f, 7.07f), Velocity("UpArrow RightArrow"));
        Near(new Vector3(0f, 39.61f, .6f), Velocity("Space", "UpArrow"));
        Level level = new();
        level.ball.SendMessage("OnCollisionEnter"); // a wall
        level.ball.SendMessage("OnCollisionExit");
        level.Frame("UpArrow", .01f);
        level.Frame("UpArrow", .01f);
        Near(new Vector3(0f, 0f, 10f), level.rb.velocity); // at any frame rate
    }

    [Fact]
    public void SpaceJumpsOnceMoreInTheAir()
    {
        Assert.Equal(39.8f, Velocity("Space").y, 2);
        Assert.Equal(39.8f, Velocity("Space", "", "Space").y, 2);
        // 39.41 is 39.80 less two frames of gravity (2 × .1962), so the third press adds nothing.
        Assert.Equal(39.41f, Velocity("Space", "", "Space", "", "Space").y, 2);
    }

    [Fact]
    public void FallingBallIsPutBackAboveTheField()
    {
        Level level = new();
        level.ball.transform.position = new Vector3(300f, -101f, 0f);
        level.rb.velocity = new Vector3(5f, -50f, 5f);
        level.Frame("");
        Near(new Vector3(0f, 100f, 0f), level.ball.transform.position);
        Near(new Vector3(0f, -.2f, 0f), level.rb.velocity); // at rest, then one frame of gravity
    }

    [Fact]
    public void CameraFollowsAndFacesTheBall()
    {
        Level level = new();
        Transform camera = level.camera.transform;
        level.ball.transform.position = new Vector3(0f, .5f, 12f);
        level.Frame("");
        Near(new Vector3(0f, 2.5f, 4f), camera.position);
        // Camera (0,2.5,4) to ball (0,.5,12) is (0,-2,8), length 8.25, giving (0,-.24,.97).
        Near(new Vector3(0f, -.24f, .97f), camera.forward);
        level.ball.transform.position = new Vector3(2f, 5f, 6f);
        level.Frame("");
        Near(new Vector3(0f, 7f, 4f), camera.position);
    }

    [Fact]
    public void GoalWandersInsideTheField()
    {
        Level level = new();
        Transform goal = level.goal.transform;
        Vector3 start = new Vector3(50f, 1.5f, 50f);
        Vector3 Step()
        {
            goal.position = start;
            level.Frame("");
            return goal.position - start;
        }
        Vector3 step = Step();
        Near(step.normalized * .16f, step); // 8 a second
        Time.time += 3f;
        Assert.Equal(step, Step()); // then turns
        Vector3 turned = Step();
        Assert.NotEqual(step, turned);
        Assert.Equal(turned, Step());
        goal.position = new Vector3(150f, 10f, -150f);
        level.Frame("");
        // Positions outside the field are expected back on its edges: ±100 in x and z, y between
        // .5 and 3.
        Near(new Vector3(100f, 3f, -100f), goal.position);
        goal.position = new Vector3(-150f, -10f, 150f);
        level.Frame("");
        Near(new Vector3(-100f, .5f, 100f), goal.position);
    }

    [Fact]
    public void BallReachingTheGoalLoadsTheNextLevel()
    {
        SceneManager.loaded = null;
        Level level = new();
        level.goal.SendMessage("OnCollisionEnter", new Collision { gameObject = level.camera });
        Assert.Null(SceneManager.loaded);
        // Puts the gap inside Frame's one-unit hit radius, so the frame sends the goal a collision
        // from the ball.
        level.goal.transform.position = level.ball.transform.position;
        level.Frame("");
        Assert.Equal("Level2", SceneManager.loaded);
    }
}

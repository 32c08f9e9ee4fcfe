/*
 * Builds the ball, follow camera and goal with their scripts, then plays the engine's part one
 * frame at a time. The constructor wires each script's references before sending Start. Each Frame
 * sets the keys and clock and sends Update. It then moves the ball under gravity, lands it on the
 * field, tells the ball when contact changes and tells the goal when the ball comes within one
 * unit.
 */
using System;
using System.Linq;
using UnityEngine;

// The level a scene would hold, and the engine's frame.
public class Level
{
    public GameObject ball = new(), camera = new(), goal = new();
    public Rigidbody rb;
    /// <summary>
    /// Frame sends OnCollisionEnter or OnCollisionExit only when this flips; it starts true to
    /// match the enter the constructor sends.
    /// </summary>
    bool grounded = true;

    public Level()
    {
        ball.transform.position = new Vector3(0f, .5f, 0f);
        rb = ball.AddComponent<Rigidbody>();
        ball.AddComponent<Move_ball>().cam = camera.transform;
        camera.transform.position = new Vector3(0f, 2.5f, -8f);
        follow_camera follow = camera.AddComponent<follow_camera>();
        follow.ball = ball.transform;
        follow.target = ball;
        goal.transform.position = new Vector3(0f, .5f, 20f);
        goal.AddComponent<Random_move>();
        ChangeScene change = goal.AddComponent<ChangeScene>();
        change.ball = ball;
        change.LevelToLoad = "Level2";
        Send("Start");
        ball.SendMessage("OnCollisionEnter"); // resting on the field
    }

    void Send(string methodName)
    {
        foreach (GameObject o in new[] { ball, camera, goal })
        {
            o.SendMessage(methodName);
        }
    }

    // One frame with the keys named in the line held.
    public void Frame(string keys, float dt = .02f)
    {
        Input.SetKeys(keys.Split(' ').Where(k => Enum.IsDefined(typeof(KeyCode), k)).Select(Enum.Parse<KeyCode>));
        Time.deltaTime = dt;
        Time.time += Time.deltaTime;
        Send("Update");
        Vector3 p = ball.transform.position;
        rb.velocity = rb.velocity + new Vector3(0f, -9.81f * Time.deltaTime, 0f);
        Vector3 q = p + rb.velocity * Time.deltaTime;
        // A resting ball still lands each frame: at .02 s gravity makes its vy -.1962, so q.y is
        // about .496, which is snapped back to .5.
        bool on = Math.Abs(q.x) <= 100f && Math.Abs(q.z) <= 100f && p.y >= .5f && q.y <= .5f;
        if (on)
        {
            q.y = .5f;
            rb.velocity = new Vector3(rb.velocity.x, 0f, rb.velocity.z);
        }
        ball.transform.position = q;
        if (on != grounded)
        {
            ball.SendMessage(on ? "OnCollisionEnter" : "OnCollisionExit");
            grounded = on;
        }
        Vector3 d = q - goal.transform.position;
        if (d.x * d.x + d.y * d.y + d.z * d.z < 1f)
        {
            goal.SendMessage("OnCollisionEnter", new Collision { gameObject = ball });
        }
    }
}

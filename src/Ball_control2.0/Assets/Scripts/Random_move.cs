/*
 * Moves the object at 8 units per second in a random direction by setting its position directly.
 * It is clamped to a box with x and z within plus or minus 100 and y between 0.5 and 3. A new
 * direction is picked every 3 seconds.
 */
using UnityEngine;

public class Random_move : MonoBehaviour
{
    float prev_time;
    Vector3 dir_vec;
    float vel = 8f;
    // Start is called before the first frame update
    void Start()
    {
        prev_time = Time.time;
        // Components from -1 to 1 are normalized so that speed equals vel whatever the draw.
        dir_vec = new Vector3(Random.Range(-1f,1f),Random.Range(-1f,1f),Random.Range(-1f,1f));
        dir_vec = dir_vec.normalized;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = transform.position + dir_vec*vel*Time.deltaTime;
        if (transform.position.x > 100f)
        {
            // Each check snaps only the offending axis back to its limit and keeps the direction,
            // so the object slides along the wall.
            transform.position = transform.position + new Vector3(100f-transform.position.x,0f,0f);
        }
        if (transform.position.x < -100f)
        {
            transform.position = transform.position + new Vector3(-100f-transform.position.x,0f,0f);
        }
        if (transform.position.z > 100f)
        {
            transform.position = transform.position + new Vector3(0f,0f,100f-transform.position.z);
        }
        if (transform.position.z < -100f)
        {
            transform.position = transform.position + new Vector3(0f,0f,-100f-transform.position.z);
        }
        if (transform.position.y > 3f)
        {
            transform.position = transform.position + new Vector3(0f,3f-transform.position.y,0f);
        }
        if (transform.position.y < .5f)
        {
            transform.position = transform.position + new Vector3(0f,.5f-transform.position.y,0f);
        }
        // For example, a last pick at 3.0 and a current time of 6.02 trigger a new direction.
        if (Time.time-prev_time > 3f)
        {
            prev_time = Time.time;
            dir_vec = new Vector3(Random.Range(-1f,1f),Random.Range(-1f,1f),Random.Range(-1f,1f));
            dir_vec = dir_vec.normalized;
        }
    }
}

/*
 * Keeps the camera within 8 horizontal units of the ball and 2 units above it, then aims the
 * camera at the target object.
 */
using UnityEngine;

public class follow_camera : MonoBehaviour
{
    public Transform ball;
    public GameObject target;
    float dist_lim = 8f;
    float height = 2f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        float x1 = ball.position.x;
        float y1 = ball.position.y;
        float z1 = ball.position.z;
        float x2 = transform.position.x;
        float z2 = transform.position.z;
        float dist = Mathf.Sqrt((x1-x2)*(x1-x2)+(z1-z2)*(z1-z2));
        float x3 = (x2-x1);
        float z3 = (z2-z1);
        // Beyond the limit the camera is pulled toward the ball along its current bearing, so 10
        // units away becomes 8. Within the limit, only its height follows.
        if (dist > dist_lim) {
            transform.position = ball.position + new Vector3(dist_lim*x3/dist,height,dist_lim*z3/dist);
        } else {
            transform.position = new Vector3(x2,y1+height,z2);
        }
        transform.LookAt(target.transform);
    }
}

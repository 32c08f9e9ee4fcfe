/*
 * Moves a Rigidbody ball with the arrow keys and Space, in directions taken from the camera's
 * horizontal position relative to the ball. Collision callbacks count current contacts and switch
 * between strong ground forces and weak airborne forces. They also restore one extra mid-air jump.
 * Update reads these fields each frame to choose how hard to push.
 */
using UnityEngine;

public class Move_ball : MonoBehaviour
{
    public Transform cam;
    Rigidbody rb;
    float forces_;
    float up_forces_;
    bool db_jump;
    /// <summary>
    /// Number of colliders touching now; the airborne values apply only when this falls back to
    /// zero.
    /// </summary>
    int contacts;
    float forces_contact = 500f;
    float forces_ncontact = 30f;
    float up_forces_contact = 2000f;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        forces_ = forces_contact;
        up_forces_ = up_forces_contact;
        db_jump = true;
    }
    /// <summary>
    /// Any new contact, even a wall, restores full forces and re-arms the extra jump.
    /// </summary>
    void OnCollisionEnter()
    {
        contacts++;
        forces_ = forces_contact;
        up_forces_ = up_forces_contact;
        db_jump = true;
    }
    void OnCollisionExit()
    {
        // Decrements before testing, so with two contacts, leaving one gives 1 and the ground
        // forces stay.
        if (--contacts == 0)
        {
            forces_ = forces_ncontact;
            up_forces_ = 0f;
        }
    }
    // Update is called once per frame
    void Update()
    {
        float x1 = transform.position.x;
        float y1 = transform.position.y;
        float z1 = transform.position.z;
        float x2 = cam.position.x;
        float z2 = cam.position.z;
        // Only x and z are used, so forward ignores camera height; for example, a camera at x 0, z
        // -8 with the ball at the origin gives forward (0,0,1).
        float dist = Mathf.Sqrt((x1-x2)*(x1-x2)+(z1-z2)*(z1-z2));
        float vec11 = (x1-x2)/dist;
        float vec12 = (z1-z2)/dist;
        Vector3 vec_f = new Vector3(vec11,0f,vec12);
        Vector3 vec_b = new Vector3(-vec11,0f,-vec12);
        // Right is forward turned 90 degrees about y: (a,b) becomes (b,-a), and left is its
        // negation.
        Vector3 vec_r = new Vector3(vec12,0f,-vec11);
        Vector3 vec_l = new Vector3(-vec12,0f,vec11);
        // Scales by frame length relative to the physics step, e.g. deltaTime 0.01 with
        // fixedDeltaTime 0.02 halves the push, so higher frame rates don't add more total force.
        float force = forces_ * Time.deltaTime / Time.fixedDeltaTime;

        if (Input.GetKeyDown(KeyCode.Space))
        {
            // up_forces_ is 0 only while airborne, so this is the single extra jump; zeroing
            // vertical velocity first gives the same lift whether rising or falling.
            if (up_forces_ == 0f & db_jump)
            {
                rb.velocity = new Vector3(rb.velocity.x, 0f, rb.velocity.z);
                rb.AddForce(up_forces_contact * Vector3.up);
                db_jump = false;
            }
            else
            {
                // On the ground this is the normal jump; once the extra jump is spent in the air,
                // up_forces_ is 0 and this adds nothing.
                rb.AddForce(up_forces_ * Vector3.up);
            }
        }
        if (Input.GetKey(KeyCode.UpArrow) & Input.GetKey(KeyCode.RightArrow))
        {
            // Diagonals are divided by sqrt 2 so their strength matches a single direction.
            rb.AddForce(force * (vec_f + vec_r)/Mathf.Sqrt(2f));
        }
        else if (Input.GetKey(KeyCode.UpArrow) & Input.GetKey(KeyCode.LeftArrow))
        {
            rb.AddForce(force * (vec_f + vec_l)/Mathf.Sqrt(2f));
        }
        else if (Input.GetKey(KeyCode.DownArrow) & Input.GetKey(KeyCode.LeftArrow))
        {
            rb.AddForce(force * (vec_b + vec_l)/Mathf.Sqrt(2f));
        }
        else if (Input.GetKey(KeyCode.DownArrow) & Input.GetKey(KeyCode.RightArrow))
        {
            rb.AddForce(force * (vec_b + vec_r)/Mathf.Sqrt(2f));
        }
        else
        {
            // Separate checks let other key mixes, such as Up with Down, add together and cancel.
            if (Input.GetKey(KeyCode.UpArrow))
            {
                rb.AddForce(force * vec_f);
            }
            if (Input.GetKey(KeyCode.DownArrow))
            {
                rb.AddForce(force * vec_b);
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                rb.AddForce(force * vec_r);
            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                rb.AddForce(force * vec_l);
            }
        }
         // A ball that falls below -100 is stopped and placed back above the origin.
         if (y1 < -100f)
        {
            rb.velocity = Vector3.zero;
            transform.position = new Vector3(0f, 100f, 0f);
        }
    }
}

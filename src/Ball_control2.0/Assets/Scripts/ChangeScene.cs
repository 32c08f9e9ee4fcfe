/*
 * Loads the scene named in LevelToLoad when the assigned ball collides with this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    public GameObject ball;
    public string LevelToLoad;
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject == ball)
        {
            SceneManager.LoadScene(LevelToLoad);
        }
    }
}

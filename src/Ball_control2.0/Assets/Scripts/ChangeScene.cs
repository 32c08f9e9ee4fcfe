using UnityEngine;
using UnityEngine.SceneManagement;

public partial class ChangeScene : MonoBehaviour
{
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject == ball)
        {
            SceneManager.LoadScene(LevelToLoad);
        }
    }
}
